/*
 * Form for browsing and entering scheduled payroll events. Three trees on the left (competency,
 * employee, event) each call an overload of Editor.Busca, and the grid is then reloaded from the
 * editor's result. The shared Editor raises MostraRegistros and RecuperaRegistros, and these are
 * routed to whichever of three entry user controls matches the mode checked in the Cadastros menu.
 * The OK button validates, recovers, saves and resets to inclusion. The mode is switched by three
 * commands bound to both toolbar buttons and menu items, and the hundredths-of-an-hour preference
 * is kept in the registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Windows.Forms.Validators;
using ELDETEC.Windows.Forms;
using ELDETEC.Radar;
using ELDETEC.Radar.Windows;
using ELDETEC.Radar.Folha.Windows;
using ELDETEC.Radar.Objetos;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC;
namespace FPEvProg
{
	/// <summary>
	/// Extends RadarDataForm, which owns the Editor slot and DataControlsParent; everything here
	/// plugs into that base through the Editor property.
	/// </summary>
	internal sealed class MainForm : RadarDataForm
	{
		#region Membros
		private RadarStatusBar radarStatusBar;
		private RadarCommandList radarCommandList;
		private RadarToolBar radarToolBar;
		private WKGrid wkGrid;
		private WKSplitter horzSplitter;
		private MenuItem exibirConfigurarListaPlaceHolderMenuItem;
		private MenuItem exibirConfigurarListaMenuItem;
		private Panel dataPanel;
		private Button okButton;
		private Button cancelarButton;
		private Label acaoLabel;
		private MainMenu mainMenu;
		private MenuItem arquivoMenuItem;
		private MenuItem arquivoAbrirEmpresaMenuItem;
		private MenuItem arquivoFecharEmpresaMenuItem;
		private MenuItem arquivoImprimirMenuItem;
		private MenuItem arquivoSairMenuItem;
		private MenuItem editarMenuItem;
		private MenuItem editarRecortarMenuItem;
		private MenuItem editarCopiarMenuItem;
		private MenuItem editarColarMenuItem;
		private MenuItem editarIncluirMenuItem;
		private MenuItem exibirMenuItem;
		private MenuItem exibirBarraFerramentasMenuItem;
		private MenuItem exibirBarraStatusMenuItem;
		private MenuItem exibirFiltroMenuItem;
		private MenuItem separator1MenuItem;
		private MenuItem separator2MenuItem;
		private MenuItem separator3MenuItem;
		private MenuItem separadorMenuItem4;
		private MenuItem ajudaMenuItem;
		private MenuItem ajudaAjudaRadarMenuItem;
		private MenuItem ajudaConteudoIndiceMenuItem;
		private MenuItem separator5MenuItem;
		private MenuItem ajudaSobreMenuItem;
		private MenuItem exibirAtualizarMenuItem;
		private MenuItem separador5MenuItem;
		/// <summary>
		/// Casts the base editor with "as", so it yields null if the base holds another editor
		/// type; the constructor stores an EvtosProgramadosRegistroEditor before anything reads
		/// this.
		/// </summary>
		internal EvtosProgramadosRegistroEditor Editor
		{
			get
			{
				return base.Editor as EvtosProgramadosRegistroEditor;
			}
		}
		private FormValidator formValidator;
		private MenuItem editarExcluirMenuItem;
		private MenuItem editarLimparMenuItem;
		private MenuItem exibirLocalizarMenuItem;
		private WKSplitter vertSplitter;
		private System.Windows.Forms.Panel treePanel;
		private WKGridColumn compInicialGridColumn;
		private WKGridColumn compFinalGridColumn;
		private WKGridColumn tipoFolhaGridColumn;
		private WKGridColumn referenciaGridColumn;
		private WKGridColumn redundanciaGridColumn;
		private WKGridColumn observacoesGridColumn;
		private WKTabControl treeTabControl;
		private System.Windows.Forms.TabPage dataTabPage;
		private System.Windows.Forms.TabPage funcTabPage;
		private System.Windows.Forms.TabPage evtoTabPage;
		private CompetenciaTreeView compTreeView;
		private FuncionarioTreeView funcTreeView;
		private EventoTreeView evtoTreeView;
		private WKGridColumn funcsGridColumn;
		private WKGridColumn evtosGridColumn;
		private WKGridColumn codFuncsGridColumn;
		private WKGridColumn codEvtosGridColumn;
		private ToolBarButton separadorToolBarButton;
		private ToolBarButton empPorEvtoToolBarButton;
		private ToolBarButton evtoPorEmpToolBarButton;
		private ToolBarButton evtoColetivoToolBarButton;
		/// <summary>
		/// These three commands are bound in InitializeComponent to both a toolbar toggle button
		/// and a Cadastros menu item, so either control runs the same mode switch.
		/// </summary>
		private Command empPorEvtoCommand;
		private Command evtoPorEmpCommand;
		private Command evtoColetivoCommand;
		private MenuItem arquivoImportarMenuItem;
		private MenuItem arquivoExportarMenuItem;
		private MenuItem separador6MenuItem;
		private MenuItem exibirLancarHorasCentesimaisMenuItem;
		private MenuItem cadastrosMenuItem;
		private MenuItem separador7MenuItem;
		/// <summary>
		/// The Checked state of these three radio menu items is the form's record of the current
		/// entry mode; the editor event handlers read it to pick a user control.
		/// </summary>
		private MenuItem cadastrosEvtProgEmpMenuItem;
		private MenuItem cadastrosEvtProgEvtoMenuItem;
		private MenuItem cadastrosEvtProgColetivoMenuItem;
		private WKTabControl programacaoTabControl;
		private System.Windows.Forms.TabPage programacaoTabPage;
		private System.Windows.Forms.TabPage selecaoTabPage;
		private LancamentoEmpregadoPorNEventosUserControl lanctoEmpregadoPorNEventosUserControl;
		private Command arquivoImportarCommand;
		private Command arquivoExportarCommand;
		private LancamentoEventoPorNEmpregadosUserControl lanctoEventoPorNEmpregadosUserControl;
		private LancamentoEmpregadosColetivosUserControl lanctoEmpregadosColetivosUserControl;
		private SelecaoFuncionariosControl selecaoFuncionariosControl;
		/// <summary>
		/// Holds the three toolbar images that the constructor appends to the toolbar's own image
		/// list.
		/// </summary>
		private ImageList imageList;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Construtor
		public MainForm()
		{
			// The editor must be in place before WKInitializeForm runs, because that method hands
			// this.Editor to the grid, status bar and the three user controls.
			EvtosProgramadosRegistroEditor editor = new EvtosProgramadosRegistroEditor();
			base.Editor = editor;
			this.Funcao = 21;
			this.GeraLogProdutividade = true;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			WKInitializeForm();
			// RestoreSettings can only turn the menu item on; the next line then copies the menu
			// state into the editor so both start out agreeing.
			RestoreSettings();
			Editor.LancarHorasCentesimais = this.exibirLancarHorasCentesimaisMenuItem.Checked;
			//Imagens para as toolbar buttons.
			int firstImageIndex = this.radarToolBar.ImageList.Images.Count;					//O tamanho da imagelist atual.
			this.radarToolBar.ImageList.Images.Add(this.imageList.Images[0]);			//Adiciona a imagem de empregado.
			this.radarToolBar.ImageList.Images.Add(this.imageList.Images[1]);		//Adiciona a imagem de evento.
			this.radarToolBar.ImageList.Images.Add(this.imageList.Images[2]);
			
			// These indexes rely on the three Add calls above running in this order: employee,
			// event, collective.
			this.empPorEvtoToolBarButton.ImageIndex = firstImageIndex;
			this.evtoPorEmpToolBarButton.ImageIndex = firstImageIndex + 1;
			this.evtoColetivoToolBarButton.ImageIndex = firstImageIndex + 2;

		}

		/// <summary>
		/// Wires the form after the designer code: hides print and filter, links the editor to the
		/// grid and status bar, and subscribes to editor events. It also maps menu items to the
		/// standard commands and connects the entry controls, then ends in the per-employee mode.
		/// </summary>
		private void WKInitializeForm()
		{
			this.separator1MenuItem.Visible = false;
			this.arquivoImprimirMenuItem.Shortcut = Shortcut.None;
			this.arquivoImprimirMenuItem.Visible = false;
			this.radarToolBar.FiltroToolBarButton.Visible = false;
			this.exibirFiltroMenuItem.Visible = false;
			this.Editor.StatusBar = this.radarStatusBar;
			this.wkGrid.Editor = this.Editor;
			// From here on, every display or recovery the editor requests goes through the
			// mode-based routing in OnMostraRegistros and OnRecuperaRegistros.
			this.Editor.MostraRegistros += new RegistroEventHandler(OnMostraRegistros);
			this.Editor.RecuperaRegistros += new RegistroEventHandler(OnRecuperaRegistros);
			this.radarCommandList.Grid = this.wkGrid;
			this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, this.radarCommandList.AbreEmpresaCommand);
			this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, this.radarCommandList.FechaEmpresaCommand);
			this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, this.radarCommandList.AtualizarCommand);
			this.radarCommandList.SetCommand(this.acaoLabel, this.radarCommandList.AlteracaoConsultaCommand);
			this.radarCommandList.SetCommand(this.editarIncluirMenuItem, this.radarCommandList.IncluirCommand);
			this.radarCommandList.SetCommand(this.editarExcluirMenuItem, this.radarCommandList.ExcluirCommand);
			this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, this.radarCommandList.ExibirBarraStatusCommand);
			this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, this.radarCommandList.ImprimirCommand);
			this.radarCommandList.SetCommand(this.editarLimparMenuItem, this.radarCommandList.LimparCommand);
			this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, this.radarCommandList.SobreCommand);
			this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, this.radarCommandList.AjudaDoRadarCommand);
			this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, this.radarCommandList.ConteudoEIndiceCommand);
			this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, this.radarCommandList.ExibirBarraFerramentasCommand);
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, this.radarCommandList.SairCommand);
			this.radarCommandList.SetCommand(this.arquivoImportarMenuItem, this.arquivoImportarCommand);
			this.radarCommandList.SetCommand(this.arquivoExportarMenuItem, this.arquivoExportarCommand);
			this.radarCommandList.SetCommand(this.editarCopiarMenuItem, this.radarCommandList.CopiarCommand);
			this.radarCommandList.SetCommand(this.editarColarMenuItem, this.radarCommandList.ColarCommand);
			this.radarCommandList.SetCommand(this.editarRecortarMenuItem, this.radarCommandList.RecortarCommand);

			// The About item takes its caption from the running application's name instead of the
			// designer text.
			this.ajudaSobreMenuItem.Text = "&Sobre " + WinApp.Current.Nome;
			this.radarToolBar.SobreToolBarButton.Visible = false;
			this.radarToolBar.LocalizarToolBarButton.Visible = false;
			this.radarToolBar.ImprimirToolBarButton.Visible = false;
			this.radarToolBar.AcoesSeparatorToolBarButton.Visible = false;

			this.formValidator.Modulo = Modulo.Folha;
			// A static event keeps a reference to this form; Dispose removes the handler, which
			// works because delegates with the same target and method compare equal.
			RadarInstance.InicializouEmpresa += new EmpresaEventHandler(OnInicializouEmpresa);

			this.lanctoEmpregadoPorNEventosUserControl.Editor = this.Editor;
			this.lanctoEventoPorNEmpregadosUserControl.Editor = this.Editor;
			this.lanctoEmpregadosColetivosUserControl.Editor = this.Editor;
			// Only the collective control gets the employee selection control that lives on the
			// Seleção tab, which is enabled only in collective mode.
			this.lanctoEmpregadosColetivosUserControl.SelecaoFuncionariosControl = this.selecaoFuncionariosControl;

			// All three controls register with one shared FormValidator, and
			// HabilitaDesabilitaControles later switches off the validators of the hidden ones.
			this.lanctoEmpregadoPorNEventosUserControl.SetFormValidator(this.formValidator);
			this.lanctoEventoPorNEmpregadosUserControl.SetFormValidator(this.formValidator);
			this.lanctoEmpregadosColetivosUserControl.SetFormValidator(this.formValidator);
			// Starts in per-employee mode, matching the designer defaults of a pushed first
			// toolbar button and a checked first Cadastros item.
			this.HabilitaDesabilitaControles(TipoLanctoEvtosProgs.Emp_x_Evtos);
		}
		#endregion
		#region Métodos
		/// <summary>
		/// Release the resources.
		/// </summary>
		/// <param name="disposing">Indicates whether the managed resources must be released or not.</param>
		protected override void Dispose(bool disposing)
		{
			// The static event is unhooked only on the managed-dispose path, together with the
			// designer container.
			if (disposing)
			{
				RadarInstance.InicializouEmpresa -= new EmpresaEventHandler(OnInicializouEmpresa);
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.wkGrid = new ELDETEC.Windows.Forms.WKGrid();
			this.compInicialGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.compFinalGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.tipoFolhaGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.referenciaGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.codFuncsGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.funcsGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.codEvtosGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.evtosGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.redundanciaGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.observacoesGridColumn = new ELDETEC.Windows.Forms.WKGridColumn();
			this.exibirConfigurarListaMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirConfigurarListaPlaceHolderMenuItem = new System.Windows.Forms.MenuItem();
			this.horzSplitter = new ELDETEC.Windows.Forms.WKSplitter();
			this.vertSplitter = new ELDETEC.Windows.Forms.WKSplitter();
			this.treePanel = new System.Windows.Forms.Panel();
			this.treeTabControl = new ELDETEC.Windows.Forms.WKTabControl();
			this.dataTabPage = new System.Windows.Forms.TabPage();
			this.compTreeView = new ELDETEC.Radar.Folha.Windows.CompetenciaTreeView();
			this.funcTabPage = new System.Windows.Forms.TabPage();
			this.funcTreeView = new ELDETEC.Radar.Windows.FuncionarioTreeView();
			this.evtoTabPage = new System.Windows.Forms.TabPage();
			this.evtoTreeView = new ELDETEC.Radar.Folha.Windows.EventoTreeView();
			this.radarToolBar = new ELDETEC.Radar.Windows.RadarToolBar();
			this.separadorToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.empPorEvtoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.evtoPorEmpToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.evtoColetivoToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.radarCommandList = new ELDETEC.Radar.Windows.RadarCommandList(this.components);
			this.empPorEvtoCommand = new ELDETEC.Windows.Forms.Command(this.components);
			this.evtoPorEmpCommand = new ELDETEC.Windows.Forms.Command(this.components);
			this.evtoColetivoCommand = new ELDETEC.Windows.Forms.Command(this.components);
			this.arquivoImportarCommand = new ELDETEC.Windows.Forms.Command(this.components);
			this.arquivoExportarCommand = new ELDETEC.Windows.Forms.Command(this.components);
			this.radarStatusBar = new ELDETEC.Radar.Windows.RadarStatusBar();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelarButton = new System.Windows.Forms.Button();
			this.acaoLabel = new System.Windows.Forms.Label();
			this.arquivoMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoAbrirEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoFecharEmpresaMenuItem = new System.Windows.Forms.MenuItem();
			this.separator1MenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoImprimirMenuItem = new System.Windows.Forms.MenuItem();
			this.separator2MenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoImportarMenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoExportarMenuItem = new System.Windows.Forms.MenuItem();
			this.separador7MenuItem = new System.Windows.Forms.MenuItem();
			this.arquivoSairMenuItem = new System.Windows.Forms.MenuItem();
			this.editarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarRecortarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarCopiarMenuItem = new System.Windows.Forms.MenuItem();
			this.editarColarMenuItem = new System.Windows.Forms.MenuItem();
			this.separator3MenuItem = new System.Windows.Forms.MenuItem();
			this.editarIncluirMenuItem = new System.Windows.Forms.MenuItem();
			this.editarExcluirMenuItem = new System.Windows.Forms.MenuItem();
			this.editarLimparMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraFerramentasMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirBarraStatusMenuItem = new System.Windows.Forms.MenuItem();
			this.separadorMenuItem4 = new System.Windows.Forms.MenuItem();
			this.exibirLocalizarMenuItem = new System.Windows.Forms.MenuItem();
			this.exibirAtualizarMenuItem = new System.Windows.Forms.MenuItem();
			this.separador5MenuItem = new System.Windows.Forms.MenuItem();
			this.exibirFiltroMenuItem = new System.Windows.Forms.MenuItem();
			this.separador6MenuItem = new System.Windows.Forms.MenuItem();
			this.exibirLancarHorasCentesimaisMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaAjudaRadarMenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaConteudoIndiceMenuItem = new System.Windows.Forms.MenuItem();
			this.separator5MenuItem = new System.Windows.Forms.MenuItem();
			this.ajudaSobreMenuItem = new System.Windows.Forms.MenuItem();
			this.cadastrosMenuItem = new System.Windows.Forms.MenuItem();
			this.cadastrosEvtProgEmpMenuItem = new System.Windows.Forms.MenuItem();
			this.cadastrosEvtProgEvtoMenuItem = new System.Windows.Forms.MenuItem();
			this.cadastrosEvtProgColetivoMenuItem = new System.Windows.Forms.MenuItem();
			this.programacaoTabControl = new ELDETEC.Windows.Forms.WKTabControl();
			this.programacaoTabPage = new System.Windows.Forms.TabPage();
			this.lanctoEmpregadoPorNEventosUserControl = new FPEvProg.LancamentoEmpregadoPorNEventosUserControl();
			this.lanctoEventoPorNEmpregadosUserControl = new FPEvProg.LancamentoEventoPorNEmpregadosUserControl();
			this.lanctoEmpregadosColetivosUserControl = new FPEvProg.LancamentoEmpregadosColetivosUserControl();
			this.selecaoTabPage = new System.Windows.Forms.TabPage();
			this.selecaoFuncionariosControl = new ELDETEC.Radar.Windows.SelecaoFuncionariosControl();
			this.dataPanel = new System.Windows.Forms.Panel();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.formValidator = new ELDETEC.Windows.Forms.Validators.FormValidator();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).BeginInit();
			this.treePanel.SuspendLayout();
			this.treeTabControl.SuspendLayout();
			this.dataTabPage.SuspendLayout();
			this.funcTabPage.SuspendLayout();
			this.evtoTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).BeginInit();
			this.programacaoTabControl.SuspendLayout();
			this.programacaoTabPage.SuspendLayout();
			this.selecaoTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).BeginInit();
			this.dataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// wkGrid
			// 
			this.wkGrid.Columns.AddRange(new ELDETEC.Windows.Forms.WKGridColumn[] {
            this.compInicialGridColumn,
            this.compFinalGridColumn,
            this.tipoFolhaGridColumn,
            this.referenciaGridColumn,
            this.codFuncsGridColumn,
            this.funcsGridColumn,
            this.codEvtosGridColumn,
            this.evtosGridColumn,
            this.redundanciaGridColumn,
            this.observacoesGridColumn});
			this.radarCommandList.SetCommand(this.wkGrid, null);
			this.wkGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.wkGrid.Location = new System.Drawing.Point(167, 27);
			this.wkGrid.Name = "wkGrid";
			this.wkGrid.Size = new System.Drawing.Size(594, 99);
			this.wkGrid.TabIndex = 2;
			this.wkGrid.TabStop = false;
			this.wkGrid.LoadCellStyle += new ELDETEC.Windows.Forms.LoadCellStyleEventHandler(this.wkGrid_LoadCellStyle);
			// 
			// compInicialGridColumn
			// 
			this.compInicialGridColumn.DefaultWidth = 90;
			this.compInicialGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.compInicialGridColumn.MappingName = "CompetenciaInicial";
			this.compInicialGridColumn.Text = "Comp. Inicial";
			// 
			// compFinalGridColumn
			// 
			this.compFinalGridColumn.DefaultWidth = 90;
			this.compFinalGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.compFinalGridColumn.MappingName = "CompetenciaFinal";
			this.compFinalGridColumn.Text = "Comp. Final";
			// 
			// tipoFolhaGridColumn
			// 
			this.tipoFolhaGridColumn.DefaultWidth = 90;
			this.tipoFolhaGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.tipoFolhaGridColumn.MappingName = "TipoFolha";
			this.tipoFolhaGridColumn.Text = "Tipo Folha";
			// 
			// referenciaGridColumn
			// 
			this.referenciaGridColumn.DefaultWidth = 75;
			this.referenciaGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.referenciaGridColumn.MappingName = null;
			this.referenciaGridColumn.Text = "Referência";
			// 
			// codFuncsGridColumn
			// 
			this.codFuncsGridColumn.DefaultWidth = 45;
			this.codFuncsGridColumn.MappingName = null;
			this.codFuncsGridColumn.Text = "Cód. Emp.";
			// 
			// funcsGridColumn
			// 
			this.funcsGridColumn.DefaultWidth = 150;
			this.funcsGridColumn.MappingName = null;
			this.funcsGridColumn.Text = "Empregados";
			// 
			// codEvtosGridColumn
			// 
			this.codEvtosGridColumn.DefaultWidth = 45;
			this.codEvtosGridColumn.MappingName = null;
			this.codEvtosGridColumn.Text = "Cód. Ev.";
			// 
			// evtosGridColumn
			// 
			this.evtosGridColumn.DefaultWidth = 150;
			this.evtosGridColumn.MappingName = null;
			this.evtosGridColumn.Text = "Eventos";
			// 
			// redundanciaGridColumn
			// 
			this.redundanciaGridColumn.DefaultWidth = 150;
			this.redundanciaGridColumn.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.redundanciaGridColumn.MappingName = "TipoTratamentoRedundancia";
			this.redundanciaGridColumn.Text = "Redundância";
			// 
			// observacoesGridColumn
			// 
			this.observacoesGridColumn.DefaultWidth = 200;
			this.observacoesGridColumn.MappingName = "Observacao";
			this.observacoesGridColumn.Text = "Observações";
			// 
			// exibirConfigurarListaMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaMenuItem, null);
			this.exibirConfigurarListaMenuItem.Index = 7;
			this.exibirConfigurarListaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirConfigurarListaPlaceHolderMenuItem});
			this.exibirConfigurarListaMenuItem.Text = "&Configurar Lista";
			this.exibirConfigurarListaMenuItem.Select += new System.EventHandler(this.exibirConfigurarListaMenuItem_Select);
			// 
			// exibirConfigurarListaPlaceHolderMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirConfigurarListaPlaceHolderMenuItem, null);
			this.exibirConfigurarListaPlaceHolderMenuItem.Index = 0;
			this.exibirConfigurarListaPlaceHolderMenuItem.Text = "";
			// 
			// horzSplitter
			// 
			this.radarCommandList.SetCommand(this.horzSplitter, null);
			this.horzSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.horzSplitter.Location = new System.Drawing.Point(167, 126);
			this.horzSplitter.Name = "horzSplitter";
			this.horzSplitter.Size = new System.Drawing.Size(594, 3);
			this.horzSplitter.TabIndex = 4;
			this.horzSplitter.TabStop = false;
			// 
			// vertSplitter
			// 
			this.radarCommandList.SetCommand(this.vertSplitter, null);
			this.vertSplitter.Location = new System.Drawing.Point(164, 27);
			this.vertSplitter.Name = "vertSplitter";
			this.vertSplitter.Size = new System.Drawing.Size(3, 515);
			this.vertSplitter.TabIndex = 3;
			this.vertSplitter.TabStop = false;
			// 
			// treePanel
			// 
			this.treePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.treePanel.Controls.Add(this.treeTabControl);
			this.treePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.treePanel.Location = new System.Drawing.Point(0, 27);
			this.treePanel.Name = "treePanel";
			this.treePanel.Size = new System.Drawing.Size(164, 515);
			this.treePanel.TabIndex = 1;
			// 
			// treeTabControl
			// 
			this.treeTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.radarCommandList.SetCommand(this.treeTabControl, null);
			this.treeTabControl.Controls.Add(this.dataTabPage);
			this.treeTabControl.Controls.Add(this.funcTabPage);
			this.treeTabControl.Controls.Add(this.evtoTabPage);
			this.treeTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.treeTabControl.Location = new System.Drawing.Point(0, 0);
			this.treeTabControl.Multiline = true;
			this.treeTabControl.Name = "treeTabControl";
			this.treeTabControl.SelectedIndex = 0;
			this.treeTabControl.Size = new System.Drawing.Size(160, 511);
			this.treeTabControl.TabIndex = 0;
			// 
			// dataTabPage
			// 
			this.dataTabPage.Controls.Add(this.compTreeView);
			this.dataTabPage.Location = new System.Drawing.Point(4, 4);
			this.dataTabPage.Name = "dataTabPage";
			this.dataTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.dataTabPage.Size = new System.Drawing.Size(152, 485);
			this.dataTabPage.TabIndex = 0;
			this.dataTabPage.Text = "Data";
			this.dataTabPage.UseVisualStyleBackColor = true;
			// 
			// compTreeView
			// 
			this.radarCommandList.SetCommand(this.compTreeView, null);
			this.compTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.compTreeView.HideSelection = false;
			this.compTreeView.Location = new System.Drawing.Point(3, 3);
			this.compTreeView.Name = "compTreeView";
			this.compTreeView.Size = new System.Drawing.Size(146, 479);
			this.compTreeView.TabIndex = 0;
			this.compTreeView.SelecionouCompetencia += new ELDETEC.Radar.Folha.Windows.CompetenciaTreeViewEventHandler(this.compTreeView_SelecionouCompetencia);
			this.compTreeView.SelecionouAno += new ELDETEC.Windows.Forms.DataTreeViewAnoEventHandler(this.compTreeView_SelecionouAno);
			this.compTreeView.SelecionouElementoRaiz += new System.Windows.Forms.TreeViewEventHandler(this.SelecionouElementoRaiz);
			// 
			// funcTabPage
			// 
			this.funcTabPage.Controls.Add(this.funcTreeView);
			this.funcTabPage.Location = new System.Drawing.Point(4, 4);
			this.funcTabPage.Name = "funcTabPage";
			this.funcTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.funcTabPage.Size = new System.Drawing.Size(152, 485);
			this.funcTabPage.TabIndex = 1;
			this.funcTabPage.Text = "Empregado";
			this.funcTabPage.UseVisualStyleBackColor = true;
			// 
			// funcTreeView
			// 
			this.radarCommandList.SetCommand(this.funcTreeView, null);
			this.funcTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.funcTreeView.ExibirCodigo = false;
			this.funcTreeView.ExibirNome = false;
			this.funcTreeView.HideSelection = false;
			this.funcTreeView.Location = new System.Drawing.Point(3, 3);
			this.funcTreeView.Name = "funcTreeView";
			this.funcTreeView.Ordenar = ELDETEC.Radar.Windows.TipoOrdenacaoTreeView.Codigo;
			this.funcTreeView.RootName = "Empregados";
			this.funcTreeView.Size = new System.Drawing.Size(146, 479);
			this.funcTreeView.TabIndex = 0;
			this.funcTreeView.SelecionouElementoRaiz += new System.Windows.Forms.TreeViewEventHandler(this.SelecionouElementoRaiz);
			this.funcTreeView.SelecionouFuncionario += new ELDETEC.Radar.Windows.FuncionarioTreeViewEventHandler(this.funcTreeView_SelecionouFuncionario);
			// 
			// evtoTabPage
			// 
			this.evtoTabPage.Controls.Add(this.evtoTreeView);
			this.evtoTabPage.Location = new System.Drawing.Point(4, 4);
			this.evtoTabPage.Name = "evtoTabPage";
			this.evtoTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.evtoTabPage.Size = new System.Drawing.Size(152, 485);
			this.evtoTabPage.TabIndex = 2;
			this.evtoTabPage.Text = "Evento";
			this.evtoTabPage.UseVisualStyleBackColor = true;
			// 
			// evtoTreeView
			// 
			this.radarCommandList.SetCommand(this.evtoTreeView, null);
			this.evtoTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.evtoTreeView.HideSelection = false;
			this.evtoTreeView.Location = new System.Drawing.Point(3, 3);
			this.evtoTreeView.Name = "evtoTreeView";
			this.evtoTreeView.Size = new System.Drawing.Size(146, 479);
			this.evtoTreeView.TabIndex = 0;
			this.evtoTreeView.SelecionouElementoRaiz += new System.Windows.Forms.TreeViewEventHandler(this.SelecionouElementoRaiz);
			this.evtoTreeView.SelecionouEvento += new ELDETEC.Radar.Folha.Windows.EventoTreeViewEventHandler(this.evtoTreeView_SelecionouEvento);
			// 
			// radarToolBar
			// 
			this.radarToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.radarToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.separadorToolBarButton,
            this.empPorEvtoToolBarButton,
            this.evtoPorEmpToolBarButton,
            this.evtoColetivoToolBarButton});
			this.radarToolBar.ButtonSize = new System.Drawing.Size(16, 15);
			this.radarToolBar.DropDownArrows = true;
			this.radarToolBar.Location = new System.Drawing.Point(0, 0);
			this.radarToolBar.Name = "radarToolBar";
			this.radarToolBar.RadarCommandList = this.radarCommandList;
			this.radarToolBar.ShowToolTips = true;
			this.radarToolBar.Size = new System.Drawing.Size(761, 27);
			this.radarToolBar.TabIndex = 5;
			// 
			// separadorToolBarButton
			// 
			this.radarCommandList.SetCommand(this.separadorToolBarButton, null);
			this.separadorToolBarButton.Name = "separadorToolBarButton";
			this.separadorToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// empPorEvtoToolBarButton
			// 
			this.radarCommandList.SetCommand(this.empPorEvtoToolBarButton, this.empPorEvtoCommand);
			this.empPorEvtoToolBarButton.Name = "empPorEvtoToolBarButton";
			this.empPorEvtoToolBarButton.Pushed = true;
			this.empPorEvtoToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.empPorEvtoToolBarButton.ToolTipText = "Eventos Programados por Empregado";
			// 
			// evtoPorEmpToolBarButton
			// 
			this.radarCommandList.SetCommand(this.evtoPorEmpToolBarButton, this.evtoPorEmpCommand);
			this.evtoPorEmpToolBarButton.Name = "evtoPorEmpToolBarButton";
			this.evtoPorEmpToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.evtoPorEmpToolBarButton.ToolTipText = "Eventos Programados por Evento";
			// 
			// evtoColetivoToolBarButton
			// 
			this.radarCommandList.SetCommand(this.evtoColetivoToolBarButton, this.evtoColetivoCommand);
			this.evtoColetivoToolBarButton.Name = "evtoColetivoToolBarButton";
			this.evtoColetivoToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.evtoColetivoToolBarButton.ToolTipText = "Eventos Programados Coletivo";
			// 
			// radarCommandList
			// 
			this.radarCommandList.Commands.AddRange(new ELDETEC.Windows.Forms.Command[] {
            this.empPorEvtoCommand,
            this.evtoPorEmpCommand,
            this.evtoColetivoCommand,
            this.arquivoImportarCommand,
            this.arquivoExportarCommand});
			this.radarCommandList.StatusBar = this.radarStatusBar;
			this.radarCommandList.ToolBar = this.radarToolBar;
			// 
			// empPorEvtoCommand
			// 
			this.empPorEvtoCommand.Description = null;
			this.empPorEvtoCommand.UpdateOnly = false;
			this.empPorEvtoCommand.CommandExecute += new System.EventHandler(this.empPorEvtoCommand_CommandExecute);
			// 
			// evtoPorEmpCommand
			// 
			this.evtoPorEmpCommand.Description = null;
			this.evtoPorEmpCommand.UpdateOnly = false;
			this.evtoPorEmpCommand.CommandExecute += new System.EventHandler(this.evtoPorEmpCommand_CommandExecute);
			// 
			// evtoColetivoCommand
			// 
			this.evtoColetivoCommand.Description = null;
			this.evtoColetivoCommand.UpdateOnly = false;
			this.evtoColetivoCommand.CommandExecute += new System.EventHandler(this.evtoColetivoCommand_CommandExecute);
			// 
			// arquivoImportarCommand
			// 
			this.arquivoImportarCommand.Description = "Importar eventos programados";
			this.arquivoImportarCommand.UpdateOnly = false;
			this.arquivoImportarCommand.CommandExecute += new System.EventHandler(this.arquivoImportarCommand_CommandExecute);
			// 
			// arquivoExportarCommand
			// 
			this.arquivoExportarCommand.Description = "Exportar eventos programados";
			this.arquivoExportarCommand.UpdateOnly = false;
			this.arquivoExportarCommand.CommandExecute += new System.EventHandler(this.arquivoExportarCommand_CommandExecute);
			// 
			// radarStatusBar
			// 
			this.radarCommandList.SetCommand(this.radarStatusBar, null);
			this.radarStatusBar.Location = new System.Drawing.Point(0, 542);
			this.radarStatusBar.Name = "radarStatusBar";
			this.radarStatusBar.ShowPanels = true;
			this.radarStatusBar.Size = new System.Drawing.Size(761, 22);
			this.radarStatusBar.TabIndex = 6;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.radarCommandList.SetCommand(this.okButton, null);
			this.okButton.Location = new System.Drawing.Point(426, 379);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelarButton
			// 
			this.cancelarButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelarButton.CausesValidation = false;
			this.radarCommandList.SetCommand(this.cancelarButton, null);
			this.cancelarButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelarButton.Location = new System.Drawing.Point(506, 379);
			this.cancelarButton.Name = "cancelarButton";
			this.cancelarButton.Size = new System.Drawing.Size(75, 23);
			this.cancelarButton.TabIndex = 2;
			this.cancelarButton.Text = "Cancelar";
			this.cancelarButton.Click += new System.EventHandler(this.OnSair);
			// 
			// acaoLabel
			// 
			this.radarCommandList.SetCommand(this.acaoLabel, null);
			this.acaoLabel.Location = new System.Drawing.Point(12, 8);
			this.acaoLabel.Name = "acaoLabel";
			this.acaoLabel.Size = new System.Drawing.Size(248, 16);
			this.acaoLabel.TabIndex = 3;
			this.acaoLabel.Text = "Inclusão";
			// 
			// arquivoMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoMenuItem, null);
			this.arquivoMenuItem.Index = 0;
			this.arquivoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoAbrirEmpresaMenuItem,
            this.arquivoFecharEmpresaMenuItem,
            this.separator1MenuItem,
            this.arquivoImprimirMenuItem,
            this.separator2MenuItem,
            this.arquivoImportarMenuItem,
            this.arquivoExportarMenuItem,
            this.separador7MenuItem,
            this.arquivoSairMenuItem});
			this.arquivoMenuItem.Text = "&Arquivo";
			// 
			// arquivoAbrirEmpresaMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoAbrirEmpresaMenuItem, null);
			this.arquivoAbrirEmpresaMenuItem.Index = 0;
			this.arquivoAbrirEmpresaMenuItem.Text = "&Abrir Empresa...";
			// 
			// arquivoFecharEmpresaMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoFecharEmpresaMenuItem, null);
			this.arquivoFecharEmpresaMenuItem.Index = 1;
			this.arquivoFecharEmpresaMenuItem.Text = "&Fechar Empresa";
			// 
			// separator1MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator1MenuItem, null);
			this.separator1MenuItem.Index = 2;
			this.separator1MenuItem.Text = "-";
			// 
			// arquivoImprimirMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoImprimirMenuItem, null);
			this.arquivoImprimirMenuItem.Index = 3;
			this.arquivoImprimirMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.arquivoImprimirMenuItem.Text = "&Imprimir...";
			// 
			// separator2MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator2MenuItem, null);
			this.separator2MenuItem.Index = 4;
			this.separator2MenuItem.Text = "-";
			// 
			// arquivoImportarMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoImportarMenuItem, this.arquivoImportarCommand);
			this.arquivoImportarMenuItem.Index = 5;
			this.arquivoImportarMenuItem.Text = "&Importar...";
			// 
			// arquivoExportarMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoExportarMenuItem, this.arquivoExportarCommand);
			this.arquivoExportarMenuItem.Index = 6;
			this.arquivoExportarMenuItem.Text = "&Exportar...";
			// 
			// separador7MenuItem
			// 
			this.radarCommandList.SetCommand(this.separador7MenuItem, null);
			this.separador7MenuItem.Index = 7;
			this.separador7MenuItem.Text = "-";
			// 
			// arquivoSairMenuItem
			// 
			this.radarCommandList.SetCommand(this.arquivoSairMenuItem, null);
			this.arquivoSairMenuItem.Index = 8;
			this.arquivoSairMenuItem.Text = "&Sair";
			this.arquivoSairMenuItem.Click += new System.EventHandler(this.OnSair);
			// 
			// editarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarMenuItem, null);
			this.editarMenuItem.Index = 1;
			this.editarMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editarRecortarMenuItem,
            this.editarCopiarMenuItem,
            this.editarColarMenuItem,
            this.separator3MenuItem,
            this.editarIncluirMenuItem,
            this.editarExcluirMenuItem,
            this.editarLimparMenuItem});
			this.editarMenuItem.Text = "&Editar";
			// 
			// editarRecortarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarRecortarMenuItem, null);
			this.editarRecortarMenuItem.Index = 0;
			this.editarRecortarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.editarRecortarMenuItem.Text = "&Recortar";
			// 
			// editarCopiarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarCopiarMenuItem, null);
			this.editarCopiarMenuItem.Index = 1;
			this.editarCopiarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.editarCopiarMenuItem.Text = "&Copiar";
			// 
			// editarColarMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarColarMenuItem, null);
			this.editarColarMenuItem.Index = 2;
			this.editarColarMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.editarColarMenuItem.Text = "Co&lar";
			// 
			// separator3MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator3MenuItem, null);
			this.separator3MenuItem.Index = 3;
			this.separator3MenuItem.Text = "-";
			// 
			// editarIncluirMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarIncluirMenuItem, null);
			this.editarIncluirMenuItem.Index = 4;
			this.editarIncluirMenuItem.Text = "&Incluir";
			// 
			// editarExcluirMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarExcluirMenuItem, null);
			this.editarExcluirMenuItem.Index = 5;
			this.editarExcluirMenuItem.Text = "&Excluir";
			// 
			// editarLimparMenuItem
			// 
			this.radarCommandList.SetCommand(this.editarLimparMenuItem, null);
			this.editarLimparMenuItem.Index = 6;
			this.editarLimparMenuItem.Text = "&Limpar";
			// 
			// exibirMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirMenuItem, null);
			this.exibirMenuItem.Index = 2;
			this.exibirMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.exibirBarraFerramentasMenuItem,
            this.exibirBarraStatusMenuItem,
            this.separadorMenuItem4,
            this.exibirLocalizarMenuItem,
            this.exibirAtualizarMenuItem,
            this.separador5MenuItem,
            this.exibirFiltroMenuItem,
            this.exibirConfigurarListaMenuItem,
            this.separador6MenuItem,
            this.exibirLancarHorasCentesimaisMenuItem});
			this.exibirMenuItem.Text = "E&xibir";
			// 
			// exibirBarraFerramentasMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirBarraFerramentasMenuItem, null);
			this.exibirBarraFerramentasMenuItem.Index = 0;
			this.exibirBarraFerramentasMenuItem.Text = "Barra de &Ferramentas";
			// 
			// exibirBarraStatusMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirBarraStatusMenuItem, null);
			this.exibirBarraStatusMenuItem.Index = 1;
			this.exibirBarraStatusMenuItem.Text = "Barra de &Status";
			// 
			// separadorMenuItem4
			// 
			this.radarCommandList.SetCommand(this.separadorMenuItem4, null);
			this.separadorMenuItem4.Index = 2;
			this.separadorMenuItem4.Text = "-";
			// 
			// exibirLocalizarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirLocalizarMenuItem, null);
			this.exibirLocalizarMenuItem.Index = 3;
			this.exibirLocalizarMenuItem.Text = "&Localizar...";
			// 
			// exibirAtualizarMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirAtualizarMenuItem, null);
			this.exibirAtualizarMenuItem.Index = 4;
			this.exibirAtualizarMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.exibirAtualizarMenuItem.Text = "&Atualizar";
			// 
			// separador5MenuItem
			// 
			this.radarCommandList.SetCommand(this.separador5MenuItem, null);
			this.separador5MenuItem.Index = 5;
			this.separador5MenuItem.Text = "-";
			// 
			// exibirFiltroMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirFiltroMenuItem, null);
			this.exibirFiltroMenuItem.Index = 6;
			this.exibirFiltroMenuItem.Text = "&Filtro...";
			// 
			// separador6MenuItem
			// 
			this.radarCommandList.SetCommand(this.separador6MenuItem, null);
			this.separador6MenuItem.Index = 8;
			this.separador6MenuItem.Text = "-";
			// 
			// exibirLancarHorasCentesimaisMenuItem
			// 
			this.radarCommandList.SetCommand(this.exibirLancarHorasCentesimaisMenuItem, null);
			this.exibirLancarHorasCentesimaisMenuItem.Index = 9;
			this.exibirLancarHorasCentesimaisMenuItem.Text = "&Lançar Horas em Centésimos";
			this.exibirLancarHorasCentesimaisMenuItem.Click += new System.EventHandler(this.exibirLancarHorasCentesimaisMenuItem_Click);
			// 
			// ajudaMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaMenuItem, null);
			this.ajudaMenuItem.Index = 4;
			this.ajudaMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ajudaAjudaRadarMenuItem,
            this.ajudaConteudoIndiceMenuItem,
            this.separator5MenuItem,
            this.ajudaSobreMenuItem});
			this.ajudaMenuItem.Text = "Aj&uda";
			// 
			// ajudaAjudaRadarMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaAjudaRadarMenuItem, null);
			this.ajudaAjudaRadarMenuItem.Index = 0;
			this.ajudaAjudaRadarMenuItem.Text = "&Ajuda do Radar";
			// 
			// ajudaConteudoIndiceMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaConteudoIndiceMenuItem, null);
			this.ajudaConteudoIndiceMenuItem.Index = 1;
			this.ajudaConteudoIndiceMenuItem.Text = "&Conteúdo e Índice";
			// 
			// separator5MenuItem
			// 
			this.radarCommandList.SetCommand(this.separator5MenuItem, null);
			this.separator5MenuItem.Index = 2;
			this.separator5MenuItem.Text = "-";
			// 
			// ajudaSobreMenuItem
			// 
			this.radarCommandList.SetCommand(this.ajudaSobreMenuItem, null);
			this.ajudaSobreMenuItem.Index = 3;
			this.ajudaSobreMenuItem.Text = "&Sobre";
			// 
			// cadastrosMenuItem
			// 
			this.radarCommandList.SetCommand(this.cadastrosMenuItem, null);
			this.cadastrosMenuItem.Index = 3;
			this.cadastrosMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cadastrosEvtProgEmpMenuItem,
            this.cadastrosEvtProgEvtoMenuItem,
            this.cadastrosEvtProgColetivoMenuItem});
			this.cadastrosMenuItem.Text = "&Cadastros";
			// 
			// cadastrosEvtProgEmpMenuItem
			// 
			this.cadastrosEvtProgEmpMenuItem.Checked = true;
			this.radarCommandList.SetCommand(this.cadastrosEvtProgEmpMenuItem, this.empPorEvtoCommand);
			this.cadastrosEvtProgEmpMenuItem.Index = 0;
			this.cadastrosEvtProgEmpMenuItem.RadioCheck = true;
			this.cadastrosEvtProgEmpMenuItem.Text = "Eventos Programados por &Empregado";
			// 
			// cadastrosEvtProgEvtoMenuItem
			// 
			this.radarCommandList.SetCommand(this.cadastrosEvtProgEvtoMenuItem, this.evtoPorEmpCommand);
			this.cadastrosEvtProgEvtoMenuItem.Index = 1;
			this.cadastrosEvtProgEvtoMenuItem.RadioCheck = true;
			this.cadastrosEvtProgEvtoMenuItem.Text = "Eventos Programados por E&vento";
			// 
			// cadastrosEvtProgColetivoMenuItem
			// 
			this.radarCommandList.SetCommand(this.cadastrosEvtProgColetivoMenuItem, this.evtoColetivoCommand);
			this.cadastrosEvtProgColetivoMenuItem.Index = 2;
			this.cadastrosEvtProgColetivoMenuItem.RadioCheck = true;
			this.cadastrosEvtProgColetivoMenuItem.Text = "Eventos Programados &Coletivos";
			// 
			// programacaoTabControl
			// 
			this.programacaoTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radarCommandList.SetCommand(this.programacaoTabControl, null);
			this.programacaoTabControl.Controls.Add(this.programacaoTabPage);
			this.programacaoTabControl.Controls.Add(this.selecaoTabPage);
			this.programacaoTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.programacaoTabControl.Location = new System.Drawing.Point(15, 31);
			this.programacaoTabControl.Name = "programacaoTabControl";
			this.programacaoTabControl.SelectedIndex = 0;
			this.programacaoTabControl.Size = new System.Drawing.Size(565, 340);
			this.programacaoTabControl.TabIndex = 0;
			// 
			// programacaoTabPage
			// 
			this.programacaoTabPage.Controls.Add(this.lanctoEmpregadoPorNEventosUserControl);
			this.programacaoTabPage.Controls.Add(this.lanctoEventoPorNEmpregadosUserControl);
			this.programacaoTabPage.Controls.Add(this.lanctoEmpregadosColetivosUserControl);
			this.programacaoTabPage.Location = new System.Drawing.Point(4, 22);
			this.programacaoTabPage.Name = "programacaoTabPage";
			this.programacaoTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.programacaoTabPage.Size = new System.Drawing.Size(557, 314);
			this.programacaoTabPage.TabIndex = 0;
			this.programacaoTabPage.Text = "Programação";
			this.programacaoTabPage.UseVisualStyleBackColor = true;
			// 
			// lanctoEmpregadoPorNEventosUserControl
			// 
			this.radarCommandList.SetCommand(this.lanctoEmpregadoPorNEventosUserControl, null);
			this.lanctoEmpregadoPorNEventosUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lanctoEmpregadoPorNEventosUserControl.Location = new System.Drawing.Point(3, 3);
			this.lanctoEmpregadoPorNEventosUserControl.Name = "lanctoEmpregadoPorNEventosUserControl";
			this.lanctoEmpregadoPorNEventosUserControl.Size = new System.Drawing.Size(551, 308);
			this.lanctoEmpregadoPorNEventosUserControl.TabIndex = 0;
			// 
			// lanctoEventoPorNEmpregadosUserControl
			// 
			this.radarCommandList.SetCommand(this.lanctoEventoPorNEmpregadosUserControl, null);
			this.lanctoEventoPorNEmpregadosUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lanctoEventoPorNEmpregadosUserControl.Location = new System.Drawing.Point(3, 3);
			this.lanctoEventoPorNEmpregadosUserControl.Name = "lanctoEventoPorNEmpregadosUserControl";
			this.lanctoEventoPorNEmpregadosUserControl.Size = new System.Drawing.Size(551, 308);
			this.lanctoEventoPorNEmpregadosUserControl.TabIndex = 1;
			// 
			// lanctoEmpregadosColetivosUserControl
			// 
			this.radarCommandList.SetCommand(this.lanctoEmpregadosColetivosUserControl, null);
			this.lanctoEmpregadosColetivosUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lanctoEmpregadosColetivosUserControl.Location = new System.Drawing.Point(3, 3);
			this.lanctoEmpregadosColetivosUserControl.Name = "lanctoEmpregadosColetivosUserControl";
			this.lanctoEmpregadosColetivosUserControl.Size = new System.Drawing.Size(551, 308);
			this.lanctoEmpregadosColetivosUserControl.TabIndex = 2;
			// 
			// selecaoTabPage
			// 
			this.selecaoTabPage.Controls.Add(this.selecaoFuncionariosControl);
			this.selecaoTabPage.Location = new System.Drawing.Point(4, 22);
			this.selecaoTabPage.Name = "selecaoTabPage";
			this.selecaoTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.selecaoTabPage.Size = new System.Drawing.Size(557, 314);
			this.selecaoTabPage.TabIndex = 1;
			this.selecaoTabPage.Text = "Seleção";
			this.selecaoTabPage.UseVisualStyleBackColor = true;
			// 
			// selecaoFuncionariosControl
			// 
			this.radarCommandList.SetCommand(this.selecaoFuncionariosControl, null);
			this.selecaoFuncionariosControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selecaoFuncionariosControl.Filtro = null;
			this.selecaoFuncionariosControl.Funcionarios = null;
			this.selecaoFuncionariosControl.Location = new System.Drawing.Point(3, 3);
			this.selecaoFuncionariosControl.Name = "selecaoFuncionariosControl";
			this.selecaoFuncionariosControl.NomeArquivo = "";
			this.selecaoFuncionariosControl.Size = new System.Drawing.Size(551, 308);
			this.selecaoFuncionariosControl.TabIndex = 0;
			// 
			// dataPanel
			// 
			this.dataPanel.AutoScroll = true;
			this.dataPanel.AutoScrollMinSize = new System.Drawing.Size(480, 190);
			this.dataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataPanel.Controls.Add(this.programacaoTabControl);
			this.dataPanel.Controls.Add(this.acaoLabel);
			this.dataPanel.Controls.Add(this.cancelarButton);
			this.dataPanel.Controls.Add(this.okButton);
			this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataPanel.Location = new System.Drawing.Point(167, 129);
			this.dataPanel.Name = "dataPanel";
			this.dataPanel.Size = new System.Drawing.Size(594, 413);
			this.dataPanel.TabIndex = 0;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arquivoMenuItem,
            this.editarMenuItem,
            this.exibirMenuItem,
            this.cadastrosMenuItem,
            this.ajudaMenuItem});
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList.Images.SetKeyName(0, "func.bmp");
			this.imageList.Images.SetKeyName(1, "evto.bmp");
			this.imageList.Images.SetKeyName(2, "evtoCol.bmp");
			// 
			// MainForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelarButton;
			this.ClientSize = new System.Drawing.Size(761, 564);
			this.radarCommandList.SetCommand(this, null);
			this.Controls.Add(this.dataPanel);
			this.Controls.Add(this.horzSplitter);
			this.Controls.Add(this.wkGrid);
			this.Controls.Add(this.vertSplitter);
			this.Controls.Add(this.treePanel);
			this.Controls.Add(this.radarStatusBar);
			this.Controls.Add(this.radarToolBar);
			this.DataControlsParent = this.dataPanel;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.wkGrid)).EndInit();
			this.treePanel.ResumeLayout(false);
			this.treeTabControl.ResumeLayout(false);
			this.dataTabPage.ResumeLayout(false);
			this.funcTabPage.ResumeLayout(false);
			this.evtoTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radarCommandList)).EndInit();
			this.programacaoTabControl.ResumeLayout(false);
			this.programacaoTabPage.ResumeLayout(false);
			this.selecaoTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selecaoFuncionariosControl)).EndInit();
			this.dataPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Exits the whole application, not just this form; the Sair menu and the Cancelar button
		/// both use it, and since Cancelar is the form's CancelButton, Esc leads here too.
		/// </summary>
		private void OnSair(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		
		/// <summary>
		/// Sends the recovery request to the control for the checked mode; when neither of the
		/// first two items is checked, it falls through to the collective control.
		/// </summary>
		private void OnRecuperaRegistros(object sender, RegistroEventArgs e)
		{
			if (cadastrosEvtProgEmpMenuItem.Checked)
			{
				this.lanctoEmpregadoPorNEventosUserControl.OnRecuperaRegistros(e);
			}
			else if (cadastrosEvtProgEvtoMenuItem.Checked)
			{
				this.lanctoEventoPorNEmpregadosUserControl.OnRecuperaRegistros(e);
			}
			else
			{
				this.lanctoEmpregadosColetivosUserControl.OnRecuperaRegistros(e);
			}
		}

		/// <summary>
		/// Routes display the same way as recovery. In inclusion mode it then clears the grid
		/// selection and moves focus to the first data control, so the user can type a new record
		/// at once.
		/// </summary>
		private void OnMostraRegistros(object sender, RegistroEventArgs e)
		{
			if (cadastrosEvtProgEmpMenuItem.Checked)
			{
				this.lanctoEmpregadoPorNEventosUserControl.OnMostraRegistros(e);
			}
			else if (cadastrosEvtProgEvtoMenuItem.Checked)
			{
				this.lanctoEventoPorNEmpregadosUserControl.OnMostraRegistros(e);
			}
			else
			{
				this.lanctoEmpregadosColetivosUserControl.OnMostraRegistros(e);
			}

			if (Editor.EmInclusao)
			{
				wkGrid.Selections.Clear();
				base.SetFocusInPrimeiroControle();
			}
		}

		/// <summary>
		/// Runs when a company finishes loading. It reads the blocked movement period to bound the
		/// competency tree, lists it in descending order, and expands the first node (so Nodes[0]
		/// must exist after SetPeriodo). It then loads the company periods, enters inclusion and
		/// loads records as if the root were clicked.
		/// </summary>
		private void OnInicializouEmpresa(object sender, EmpresaEventArgs e)
		{
			PeriodoMovimentacaoBloqueio periodoMovimentacaoBloqueio = Editor.EvtosProgramadosBiz.LePeriodoMovimentacaoBloqueio();
			compTreeView.Ordenacao = TipoOrdenacao.Decrescente;
			compTreeView.SetPeriodo(periodoMovimentacaoBloqueio.CompetenciaInicioVisualizacao, periodoMovimentacaoBloqueio.CompetenciaTerminoVisualizacao);
			compTreeView.Nodes[0].Expand();
			PeriodosEmpresarial periodosEmpresarial = Editor.EvtosProgramadosBiz.GetPeriodosEmpresarial();
			compTreeView.PeriodosEmpresarial = periodosEmpresarial;
			this.Editor.OnInclusao();
			// Calls the root-selection handler directly, so the unfiltered Busca and grid reload
			// happen without any user click.
			SelecionouElementoRaiz(this.compTreeView, new TreeViewEventArgs(this.compTreeView.Nodes[0]));
		}

		/// <summary>
		/// Makes the chosen mode the only active one. It sets the toolbar buttons and menu checks
		/// to match, shows and enables only that mode's control, and enables its validators alone
		/// so IsValid ignores hidden controls. Tab 1 (Seleção) is enabled only for collectives, and
		/// any value other than the two named cases takes the collective branch.
		/// </summary>
		private void HabilitaDesabilitaControles(TipoLanctoEvtosProgs tipoLancto)
		{
			// Freezes repainting of the form while many visibility and state changes happen; the
			// matching unlock is the last statement.
			ELDETEC.Windows.Win32.LockWindowUpdate(this);

			switch (tipoLancto)
			{
				case TipoLanctoEvtosProgs.Emp_x_Evtos:
					this.evtoPorEmpToolBarButton.Pushed = false;
					this.evtoColetivoToolBarButton.Pushed = false;
					this.cadastrosEvtProgEvtoMenuItem.Checked = false;
					this.cadastrosEvtProgColetivoMenuItem.Checked = false;
					this.empPorEvtoToolBarButton.Pushed = true;
					this.cadastrosEvtProgEmpMenuItem.Checked = true;
                    lanctoEventoPorNEmpregadosUserControl.Enabled = false;
                    lanctoEventoPorNEmpregadosUserControl.Visible = false;
                    lanctoEmpregadosColetivosUserControl.Enabled = false;
                    lanctoEmpregadosColetivosUserControl.Visible = false;
					this.programacaoTabControl.EnableTab(1, false);
                    lanctoEmpregadoPorNEventosUserControl.Enabled = true;
                    lanctoEmpregadoPorNEventosUserControl.Visible = true;
					this.lanctoEmpregadoPorNEventosUserControl.EnableValidators(true);
					this.lanctoEventoPorNEmpregadosUserControl.EnableValidators(false);
					this.lanctoEmpregadosColetivosUserControl.EnableValidators(false);
					break;
				case TipoLanctoEvtosProgs.Evto_x_Emps:
					this.empPorEvtoToolBarButton.Pushed = false;
					this.evtoColetivoToolBarButton.Pushed = false;
					this.cadastrosEvtProgEmpMenuItem.Checked = false;
					this.cadastrosEvtProgColetivoMenuItem.Checked = false;
					this.evtoPorEmpToolBarButton.Pushed = true;
					this.cadastrosEvtProgEvtoMenuItem.Checked = true;
                    lanctoEmpregadoPorNEventosUserControl.Enabled = false;
                    lanctoEmpregadoPorNEventosUserControl.Visible = false;
                    lanctoEmpregadosColetivosUserControl.Enabled = false;
                    lanctoEmpregadosColetivosUserControl.Visible = false;
					this.programacaoTabControl.EnableTab(1, false);
                    lanctoEventoPorNEmpregadosUserControl.Enabled = true;
                    lanctoEventoPorNEmpregadosUserControl.Visible = true;
					this.lanctoEmpregadoPorNEventosUserControl.EnableValidators(false);
					this.lanctoEventoPorNEmpregadosUserControl.EnableValidators(true);
					this.lanctoEmpregadosColetivosUserControl.EnableValidators(false);
					break;
				default:
					this.empPorEvtoToolBarButton.Pushed = false;
					this.evtoPorEmpToolBarButton.Pushed = false;
					this.cadastrosEvtProgEvtoMenuItem.Checked = false;
					this.cadastrosEvtProgEmpMenuItem.Checked = false;
					this.evtoColetivoToolBarButton.Pushed = true;
					this.cadastrosEvtProgColetivoMenuItem.Checked = true;
                    lanctoEventoPorNEmpregadosUserControl.Enabled = false;
                    lanctoEventoPorNEmpregadosUserControl.Visible = false;
                    lanctoEmpregadoPorNEventosUserControl.Enabled = false;
                    lanctoEmpregadoPorNEventosUserControl.Visible = false;
					this.programacaoTabControl.EnableTab(1, true);
                    lanctoEmpregadosColetivosUserControl.Enabled = true;
                    lanctoEmpregadosColetivosUserControl.Visible = true;
					this.lanctoEmpregadoPorNEventosUserControl.EnableValidators(false);
					this.lanctoEventoPorNEmpregadosUserControl.EnableValidators(false);
					this.lanctoEmpregadosColetivosUserControl.EnableValidators(true);
					break;
			}

			 // Switching modes starts a new inclusion when a company is open, so any record shown
			 // under the previous mode is no longer the one being edited.
			 if (RadarInstance.TemEmpresaAberta)
			 {
				 this.Editor.OnInclusao();
			 }

			ELDETEC.Windows.Win32.UnlockWindowUpdate();
		}

		/// <summary>
		/// Acts only when every enabled validator passes. The editor recovers the screen data
		/// before Grava writes it, and OnInclusao then prepares a blank entry. The cursor is
		/// restored in finally, but an exception from Grava still propagates.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (this.formValidator.IsValid)
			{
				this.Cursor = Cursors.WaitCursor;

				try
				{
					this.Editor.Recupera();
					this.Editor.Grava();
					this.Editor.OnInclusao();
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Rebuilds the submenu each time it is selected: Clear removes the empty placeholder (or
		/// last time's entries), the grid adds its current column configuration items, and these
		/// are then bound to grid commands.
		/// </summary>
		private void exibirConfigurarListaMenuItem_Select(object sender, System.EventArgs e)
		{
			exibirConfigurarListaMenuItem.MenuItems.Clear();
			wkGrid.AdicionaMenuConfiguracao(exibirConfigurarListaMenuItem);
			this.radarCommandList.SetCommandsGrid(exibirConfigurarListaMenuItem.MenuItems);
		}

		/// <summary>
		/// Shared by all three trees for their root node. It searches with no filter and clears the
		/// selection first; finally reloads the grid and resets the cursor even when Busca throws.
		/// </summary>
		private void SelecionouElementoRaiz(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.wkGrid.Selections.Clear();

			try
			{
				this.Editor.Busca();
			}
			catch (WKConsistenciaException)
			{
				throw;
			}
			finally
			{
				this.wkGrid.Reload();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Selecting a year searches the range from competency (1, year) to competency (13, year),
		/// with the year narrowed to ushort as Competencia expects.
		/// </summary>
		private void compTreeView_SelecionouAno(object sender, ELDETEC.Windows.Forms.AnoSelecionadoEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.wkGrid.Selections.Clear();

			try
			{
				this.Editor.Busca(new Competencia(1,(ushort) e.Ano), new Competencia(13,(ushort) e.Ano));
			}
			catch (WKConsistenciaException)
			{
				throw;
			}
			finally
			{
				this.wkGrid.Reload();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Filters by the one competency picked in the tree; same clear, search and reload pattern
		/// as the root handler.
		/// </summary>
		private void compTreeView_SelecionouCompetencia(object sender, ELDETEC.Radar.Folha.Windows.CompetenciaTreeViewEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.wkGrid.Selections.Clear();

			try
			{
				this.Editor.Busca(e.Competencia);
			}
			catch (WKConsistenciaException)
			{
				throw;
			}
			finally
			{
				this.wkGrid.Reload();
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Filters by the selected employee's Id, then reloads the grid in finally.
		/// </summary>
		private void funcTreeView_SelecionouFuncionario(object sender, FuncionarioTreeViewEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.wkGrid.Selections.Clear();

			try
			{
				this.Editor.Busca(e.Funcionario.Id);
			}
			catch (WKConsistenciaException)
			{
				throw;
			}
			finally
			{
				this.wkGrid.Reload();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Filters by the selected event's Id, then reloads the grid in finally.
		/// </summary>
		private void evtoTreeView_SelecionouEvento(object sender, EventoTreeViewEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.wkGrid.Selections.Clear();

			try
			{
				this.Editor.Busca(e.Evento.Id);
			}
			catch (WKConsistenciaException)
			{
				throw;
			}
			finally
			{
				this.wkGrid.Reload();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the columns that have no MappingName. An Id of 0 means the row covers several
		/// employees or events, shown as "Vários" in the name column and "-" in the code column. A
		/// failed lookup shows red text, and every name and code cell does its own editor lookup.
		/// </summary>
		private void wkGrid_LoadCellStyle(object sender, ELDETEC.Windows.Forms.LoadCellStyleEventArgs e)
		{
			EvtosProgramados evtosProgramados = (EvtosProgramados) e.DataSource;

			if (e.Column == this.referenciaGridColumn)
			{
				// Competencia.MinValue marks an unset reference and is shown as an empty cell.
				e.Style.Text = evtosProgramados.Referencia == Competencia.MinValue ? String.Empty : evtosProgramados.Referencia.ToString();
			}
			else if (e.Column == this.funcsGridColumn)
			{
				if (evtosProgramados.IdUnicoFuncionario == 0)
				{
					e.Style.Text = "Vários";
				}
				else
				{
                    ELDETEC.Radar.Objetos.FuncionarioSimplificado funcionarioSistema = Editor.LeFuncionario(evtosProgramados.IdUnicoFuncionario);

					if (funcionarioSistema != null)
					{
						e.Style.Text = funcionarioSistema.Nome;
					}
					else
					{
                        // Builds the message from the employee screen description with its first
                        // letter capitalised, followed by "não encontrado".
                        e.Style.Text = string.Format("{0} não encontrado", ELDETEC.StringHelper.FirstCharToUpper(ELDETEC.Radar.Objetos.Funcionario.DescricaoTela));
						e.Style.TextColor = Color.Red;
					}
				}
			}
			else if (e.Column == this.evtosGridColumn)
			{
				if (evtosProgramados.IdUnicoEvento == 0)
				{
					e.Style.Text = "Vários";
				}
				else
				{
					EventoSistema eventoSistema = Editor.LeEvento(evtosProgramados.IdUnicoEvento);

					if (eventoSistema != null)
					{
						e.Style.Text = eventoSistema.Descricao;
					}
					else
					{
						e.Style.Text = "Evento não encontrado";
						e.Style.TextColor = Color.Red;
					}
				}
			}
			else if (e.Column == this.codFuncsGridColumn)
			{
				if (evtosProgramados.IdUnicoFuncionario == 0)
				{
					e.Style.Text = "-";
				}
				else
				{
                    // Repeats the lookup done for the name column, because each cell is styled
                    // separately.
                    ELDETEC.Radar.Objetos.FuncionarioSimplificado funcionarioSistema = Editor.LeFuncionario(evtosProgramados.IdUnicoFuncionario);

					if (funcionarioSistema != null)
					{
						e.Style.Text = funcionarioSistema.Codigo.ToString();
					}
					else
					{
						e.Style.Text = "-";
						e.Style.TextColor = Color.Red;
					}
				}
			}
			else if (e.Column == this.codEvtosGridColumn)
			{
				if (evtosProgramados.IdUnicoEvento == 0)
				{
					e.Style.Text = "-";
				}
				else
				{
					EventoSistema eventoSistema = Editor.LeEvento(evtosProgramados.IdUnicoEvento);

					if (eventoSistema != null)
					{
						e.Style.Text = eventoSistema.Codigo.ToString();
					}
					else
					{
						e.Style.Text = "-";
						e.Style.TextColor = Color.Red;
					}
				}
			}
		}

		/// <summary>
		/// Each of the three commands differs only in the mode passed to
		/// HabilitaDesabilitaControles.
		/// </summary>
		private void empPorEvtoCommand_CommandExecute(object sender, System.EventArgs e)
		{
			this.HabilitaDesabilitaControles(TipoLanctoEvtosProgs.Emp_x_Evtos);
		}

		private void evtoPorEmpCommand_CommandExecute(object sender, System.EventArgs e)
		{
			this.HabilitaDesabilitaControles(TipoLanctoEvtosProgs.Evto_x_Emps);
		}

		private void evtoColetivoCommand_CommandExecute(object sender, System.EventArgs e)
		{
			this.HabilitaDesabilitaControles(TipoLanctoEvtosProgs.Coletivos);
		}

		/// <summary>
		/// Toggles the option, pushes the new value to the editor at once and persists it, so the
		/// next start restores the same choice.
		/// </summary>
		private void exibirLancarHorasCentesimaisMenuItem_Click(object sender, EventArgs e)
		{
			this.exibirLancarHorasCentesimaisMenuItem.Checked = !this.exibirLancarHorasCentesimaisMenuItem.Checked;
			this.Editor.LancarHorasCentesimais = this.exibirLancarHorasCentesimaisMenuItem.Checked;
			SaveSettings();
		}

		/// <summary>
		/// Writes the flag as the string from bool.ToString, "True" or "False"; if the form has no
		/// registry key, nothing is saved and no error is raised.
		/// </summary>
		private void SaveSettings()
		{
			Microsoft.Win32.RegistryKey registryKey = ELDETEC.Windows.Forms.ControlHelper.GetControlRegistryKey(this);
			if (registryKey == null)
			{
				return;
			}

			registryKey.SetValue("lancarHorasCentesimais", exibirLancarHorasCentesimaisMenuItem.Checked.ToString());
		}

		private void RestoreSettings()
		{
			Microsoft.Win32.RegistryKey registryKey = ELDETEC.Windows.Forms.ControlHelper.GetControlRegistryKey(this);
			if (registryKey == null)
			{
				return;
			}

			// Only the exact string "True" checks the item; a missing value casts to null, which
			// is unequal, so the item keeps its designer default of unchecked.
			if ((string)registryKey.GetValue("lancarHorasCentesimais") == "True")
			{
				exibirLancarHorasCentesimaisMenuItem.Checked = true;
			}
		}

		/// <summary>
		/// Opens the export dialog modally over this form for ExportacaoEvtosProgramados and
		/// disposes it after it closes.
		/// </summary>
		private void arquivoExportarCommand_CommandExecute(object sender, System.EventArgs e)
		{
			RadarExportacaoForm radarExportacaoForm = new RadarExportacaoForm();

			radarExportacaoForm.Modulo = Modulo.Folha;
			radarExportacaoForm.Funcao = "EvProgExp";
			radarExportacaoForm.ExportacaoType = typeof(ExportacaoEvtosProgramados);
			radarExportacaoForm.Controle = this;
			radarExportacaoForm.Text  = "Exportação de Eventos Programados";
			radarExportacaoForm.ShowDialog(this.FindForm());
			radarExportacaoForm.Dispose();
		}

		private void arquivoImportarCommand_CommandExecute(object sender, System.EventArgs e)
		{
			RadarImportacaoForm radarImportacaoForm = new RadarImportacaoForm();

			radarImportacaoForm.Modulo = Modulo.Folha;
			radarImportacaoForm.Funcao = "EvProgImp";
			radarImportacaoForm.ImportacaoType = typeof(ImportacaoEvtosProgramados);
			radarImportacaoForm.Controle = this;
			radarImportacaoForm.Text = "Importação de Eventos Programados";
			radarImportacaoForm.ShowDialog(this.FindForm());

			// The application is refreshed only when the import dialog reports that records were
			// imported; a cancelled or empty import changes nothing.
			if (radarImportacaoForm.ImportouRegistros)
			{
				RadarWinApp.Current.Atualiza();
			}
			radarImportacaoForm.Dispose();
		}
		#endregion
	}
}
