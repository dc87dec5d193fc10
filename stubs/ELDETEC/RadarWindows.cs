// Stand-in for the in-house ELDETEC framework: the application shell, data forms, toolbar, commands and trees.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Objetos;
using ELDETEC.Windows.Forms;

namespace ELDETEC.Radar.Windows
{
	/// <summary>Creates the main form, opens the company and runs the form.</summary>
	public class WinApp
	{
		public WinApp() { Current = this; }

		/// <summary>The main form's caption names the company open.</summary>
		static WinApp()
		{
			RadarInstance.AbriuEmpresa += delegate(object s, EmpresaEventArgs e)
			{
				if (Current != null && Current.MainForm != null) Current.MainForm.Text = string.Format("{0} - {1}", Current.Titulo ?? Current.Nome, e.Empresa.Nome);
			};
		}

		public static WinApp Current { get; private set; }

		public string Titulo { get; set; }

		public string Nome { get; set; }

		public Form MainForm { get; private set; }

		/// <summary>Creates the form and opens the company of the data file.</summary>
		public Form Inicia(Type tipoForm)
		{
			MainForm = (Form)Activator.CreateInstance(tipoForm, true);
			MainForm.Text = Titulo ?? Nome;
			RadarInstance.AbreEmpresa(RadarInstance.ArquivoDados);
			return MainForm;
		}

		public void Run(Type tipoForm)
		{
			Application.EnableVisualStyles();
			Application.Run(Inicia(tipoForm));
		}

		/// <summary>Reads the open company again, so every screen reloads.</summary>
		public void Atualiza()
		{
			if (RadarInstance.TemEmpresaAberta)
				RadarInstance.AbreEmpresa(RadarInstance.EmpresaAtual.Arquivo);
		}
	}

	public class RadarWinApp : WinApp { }

	public class DataForm : Form
	{
		public void SetFocusIn(Control control)
		{
			control.Focus();
			TextBoxBase texto = control as TextBoxBase;
			if (texto != null) texto.SelectAll();
		}
	}

	/// <summary>A form that edits records through its Editor; its data controls are off while no company is open.</summary>
	public class RadarDataForm : DataForm
	{
		public RadarDataForm()
		{
			RadarInstance.AbriuEmpresa += HabilitaDados;
			RadarInstance.FechouEmpresa += HabilitaDados;
		}

		public RadarRegistroEditor Editor { get; set; }

		public int Funcao { get; set; }

		public bool GeraLogProdutividade { get; set; }

		public Control DataControlsParent { get; set; }

		private void HabilitaDados(object sender, EmpresaEventArgs e)
		{
			if (DataControlsParent != null) DataControlsParent.Enabled = RadarInstance.TemEmpresaAberta;
		}

		public void SetFocusInPrimeiroControle()
		{
			if (DataControlsParent != null) DataControlsParent.SelectNextControl(null, true, true, true, false);
		}

		protected override void Dispose(bool disposing)
		{
			RadarInstance.AbriuEmpresa -= HabilitaDados;
			RadarInstance.FechouEmpresa -= HabilitaDados;
			base.Dispose(disposing);
		}
	}

	/// <summary>A status bar whose text stands in its one panel.</summary>
	public class RadarStatusBar : StatusBar
	{
		public RadarStatusBar() { Panels.Add(new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring }); }

		public override string Text
		{
			get { return Panels[0].Text; }
			set { Panels[0].Text = value; }
		}
	}

	/// <summary>The framework's toolbar: its own buttons first, then the form's.</summary>
	public class RadarToolBar : ToolBar
	{
		public RadarToolBar()
		{
			IncluirToolBarButton = Botao("Incluir");
			ExcluirToolBarButton = Botao("Excluir");
			AtualizarToolBarButton = Botao("Atualizar");
			AcoesSeparatorToolBarButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
			FiltroToolBarButton = Botao("Filtro");
			LocalizarToolBarButton = Botao("Localizar");
			ImprimirToolBarButton = Botao("Imprimir");
			SobreToolBarButton = Botao("Sobre");
			Buttons.Insert(3, AcoesSeparatorToolBarButton);
		}

		private ToolBarButton Botao(string texto)
		{
			if (ImageList == null) ImageList = new ImageList();
			ImageList.Images.Add(new Bitmap(16, 16));
			ToolBarButton botao = new ToolBarButton { ToolTipText = texto, ImageIndex = ImageList.Images.Count - 1 };
			Buttons.Add(botao);
			return botao;
		}

		public ToolBarButton IncluirToolBarButton { get; private set; }
		public ToolBarButton ExcluirToolBarButton { get; private set; }
		public ToolBarButton AtualizarToolBarButton { get; private set; }
		public ToolBarButton AcoesSeparatorToolBarButton { get; private set; }
		public ToolBarButton FiltroToolBarButton { get; private set; }
		public ToolBarButton LocalizarToolBarButton { get; private set; }
		public ToolBarButton ImprimirToolBarButton { get; private set; }
		public ToolBarButton SobreToolBarButton { get; private set; }

		public RadarCommandList RadarCommandList { get; set; }

		protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
		{
			base.OnButtonClick(e);
			if (RadarCommandList != null) RadarCommandList.Executa(e.Button);
		}
	}

	/// <summary>The framework's commands, and the joins of menu items, toolbar buttons and controls to commands.</summary>
	public class RadarCommandList : Component, ISupportInitialize
	{
		/// <summary>The command each joined component runs; a component is joined once, whatever it is set to after.</summary>
		private readonly Dictionary<object, Command> comandos = new Dictionary<object, Command>();
		private RadarToolBar toolBar;

		public RadarCommandList(IContainer container)
		{
			container.Add(this);
			Commands = new List<Command>();
			AbreEmpresaCommand = Novo("Abre outra empresa", AbreEmpresa);
			FechaEmpresaCommand = Novo("Fecha a empresa", delegate { RadarInstance.FechaEmpresa(); Grid.Rows.Clear(); });
			AtualizarCommand = Novo("Atualiza os dados", delegate { WinApp.Current.Atualiza(); });
			AlteracaoConsultaCommand = Novo("Indica se o registro está em inclusão ou alteração", null);
			IncluirCommand = Novo("Inclui um novo registro", delegate { Grid.Editor.OnInclusao(); });
			ExcluirCommand = Novo("Exclui o registro selecionado", delegate { if (!Grid.Editor.EmInclusao) Grid.Editor.Exclui(); });
			LimparCommand = Novo("Limpa os campos", delegate { Grid.Editor.Limpa(); });
			ImprimirCommand = Novo("Imprime a lista", null);
			ExibirBarraStatusCommand = Novo("Exibe ou oculta a barra de status", delegate { Alterna(ExibirBarraStatusCommand, StatusBar); });
			ExibirBarraFerramentasCommand = Novo("Exibe ou oculta a barra de ferramentas", delegate { Alterna(ExibirBarraFerramentasCommand, ToolBar); });
			SobreCommand = Novo("Informações sobre o programa", delegate { MessageBox.Show(string.Format("{0}\n{1}", WinApp.Current.Titulo ?? WinApp.Current.Nome, WinApp.Current.Nome), "Sobre"); });
			AjudaDoRadarCommand = Novo("Ajuda do Radar", Ajuda);
			ConteudoEIndiceCommand = Novo("Conteúdo e índice da ajuda", Ajuda);
			SairCommand = Novo("Fecha o programa", delegate { Grid.FindForm().Close(); });
			CopiarCommand = Novo("Copia o texto selecionado", delegate { Texto(t => t.Copy()); });
			ColarCommand = Novo("Cola o texto copiado", delegate { Texto(t => t.Paste()); });
			RecortarCommand = Novo("Recorta o texto selecionado", delegate { Texto(t => t.Cut()); });
		}

		private Command Novo(string descricao, EventHandler executa)
		{
			Command command = new Command { Description = descricao };
			if (executa != null) command.CommandExecute += executa;
			return command;
		}

		public Command AbreEmpresaCommand { get; private set; }
		public Command FechaEmpresaCommand { get; private set; }
		public Command AtualizarCommand { get; private set; }
		public Command AlteracaoConsultaCommand { get; private set; }
		public Command IncluirCommand { get; private set; }
		public Command ExcluirCommand { get; private set; }
		public Command LimparCommand { get; private set; }
		public Command ImprimirCommand { get; private set; }
		public Command ExibirBarraStatusCommand { get; private set; }
		public Command ExibirBarraFerramentasCommand { get; private set; }
		public Command SobreCommand { get; private set; }
		public Command AjudaDoRadarCommand { get; private set; }
		public Command ConteudoEIndiceCommand { get; private set; }
		public Command SairCommand { get; private set; }
		public Command CopiarCommand { get; private set; }
		public Command ColarCommand { get; private set; }
		public Command RecortarCommand { get; private set; }

		public List<Command> Commands { get; private set; }

		public WKGrid Grid { get; set; }

		public StatusBar StatusBar { get; set; }

		public RadarToolBar ToolBar
		{
			get { return toolBar; }
			set
			{
				toolBar = value;
				SetCommand(value.IncluirToolBarButton, IncluirCommand);
				SetCommand(value.ExcluirToolBarButton, ExcluirCommand);
				SetCommand(value.AtualizarToolBarButton, AtualizarCommand);
				SetCommand(value.SobreToolBarButton, SobreCommand);
			}
		}

		/// <summary>
		/// Joins a menu item, toolbar button or control to a command (null for none): a click runs
		/// it and a menu item shows its description. The action label shows whether the editor
		/// includes or alters.
		/// </summary>
		public void SetCommand(object componente, Command command)
		{
			if (!comandos.ContainsKey(componente))
			{
				MenuItem menu = componente as MenuItem;
				if (menu != null)
				{
					menu.Click += delegate { Executa(menu); };
					menu.Select += delegate { if (StatusBar != null && comandos[menu] != null) StatusBar.Text = comandos[menu].Description; };
				}
				else if (componente is Control)
					((Control)componente).Click += delegate { Executa(componente); };
			}
			comandos[componente] = command;
			if (componente is MenuItem)
				((MenuItem)componente).Checked |= command == ExibirBarraStatusCommand || command == ExibirBarraFerramentasCommand;
			if (command == AlteracaoConsultaCommand)
			{
				Control label = (Control)componente;
				Grid.Editor.MostraRegistros += delegate { label.Text = Grid.Editor.EmInclusao ? "Inclusão" : "Alteração"; };
			}
		}

		public void SetCommandsGrid(Menu.MenuItemCollection itens)
		{
			foreach (MenuItem item in itens)
				item.Select += delegate { if (StatusBar != null) StatusBar.Text = "Exibe ou oculta a coluna"; };
		}

		/// <summary>Runs the command joined to the component, if any.</summary>
		public void Executa(object componente)
		{
			Command command;
			if (comandos.TryGetValue(componente, out command) && command != null) command.Execute();
		}

		private void Alterna(Command command, Control barra)
		{
			barra.Visible = !barra.Visible;
			foreach (MenuItem menu in comandos.Where(c => c.Value == command).Select(c => c.Key).OfType<MenuItem>()) menu.Checked = barra.Visible;
		}

		private void AbreEmpresa(object sender, EventArgs e)
		{
			using (OpenFileDialog dialogo = new OpenFileDialog { Title = "Abrir Empresa", Filter = "Empresas (*.xml)|*.xml", FileName = RadarInstance.ArquivoDados })
			{
				if (dialogo.ShowDialog(Grid.FindForm()) == DialogResult.OK)
					RadarInstance.AbreEmpresa(dialogo.FileName);
			}
		}

		private void Ajuda(object sender, EventArgs e)
		{
			MessageBox.Show(string.Format("A ajuda do Radar não está instalada.\n{0}: use os menus Arquivo, Editar, Exibir e Cadastros.", WinApp.Current.Nome), "Ajuda");
		}

		/// <summary>Runs a text action on the focused text box, if one has the focus.</summary>
		private void Texto(Action<TextBoxBase> acao)
		{
			Control ativo = Grid.FindForm().ActiveControl;
			while (ativo is ContainerControl && ((ContainerControl)ativo).ActiveControl != null)
				ativo = ((ContainerControl)ativo).ActiveControl;
			if (ativo is TextBoxBase) acao((TextBoxBase)ativo);
		}

		public void BeginInit() { }

		public void EndInit() { }
	}

	public enum TipoOrdenacaoTreeView { Codigo, Nome }

	public class FuncionarioTreeViewEventArgs : EventArgs
	{
		public FuncionarioTreeViewEventArgs(FuncionarioSimplificado funcionario) { Funcionario = funcionario; }

		public FuncionarioSimplificado Funcionario { get; private set; }
	}

	public delegate void FuncionarioTreeViewEventHandler(object sender, FuncionarioTreeViewEventArgs e);

	/// <summary>The company's employees under one root.</summary>
	public class FuncionarioTreeView : DataTreeView
	{
		public bool ExibirCodigo { get; set; }

		public bool ExibirNome { get; set; }

		public TipoOrdenacaoTreeView Ordenar { get; set; }

		public event FuncionarioTreeViewEventHandler SelecionouFuncionario;

		protected override void Carrega(Empresa empresa)
		{
			TreeNode raiz = NovaRaiz("Empregados");
			IEnumerable<FuncionarioSimplificado> funcs = new FuncionarioFolhaBiz(empresa).BuscaSimplificado();
			if (Ordenar == TipoOrdenacaoTreeView.Nome) funcs = funcs.OrderBy(f => f.Nome);
			foreach (FuncionarioSimplificado func in funcs)
				raiz.Nodes.Add(new TreeNode(ExibirNome && !ExibirCodigo ? func.Nome : ExibirCodigo && !ExibirNome ? func.Codigo.ToString() : func.ToString()) { Tag = func });
		}

		protected override void OnSelecionou(TreeNode node)
		{
			if (SelecionouFuncionario != null) SelecionouFuncionario(this, new FuncionarioTreeViewEventArgs((FuncionarioSimplificado)node.Tag));
		}
	}

	/// <summary>Picks employees of the company, each with a check.</summary>
	public class SelecaoFuncionariosControl : UserControl, ISupportInitialize
	{
		private readonly CheckedListBox lista = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

		public SelecaoFuncionariosControl()
		{
			Controls.Add(lista);
			RadarInstance.AbriuEmpresa += Carrega;
		}

		public object Filtro { get; set; }

		public string NomeArquivo { get; set; }

		/// <summary>The checked employees; setting checks those given.</summary>
		public FuncionarioSimplificado[] Funcionarios
		{
			get { return lista.CheckedItems.Cast<FuncionarioSimplificado>().ToArray(); }
			set
			{
				for (int i = 0; i < lista.Items.Count; i++)
					lista.SetItemChecked(i, value != null && value.Any(f => f.Id == ((FuncionarioSimplificado)lista.Items[i]).Id));
			}
		}

		private void Carrega(object sender, EmpresaEventArgs e)
		{
			lista.Items.Clear();
			lista.Items.AddRange(new FuncionarioFolhaBiz(e.Empresa).BuscaSimplificado());
		}

		protected override void Dispose(bool disposing)
		{
			RadarInstance.AbriuEmpresa -= Carrega;
			base.Dispose(disposing);
		}

		public void BeginInit() { }

		public void EndInit() { }
	}
}
