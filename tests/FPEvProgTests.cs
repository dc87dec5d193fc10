/*
 * Drives FPEvProg's main form through the same fields and menu items a user would reach, reading
 * private controls by name with reflection. The base class copies the sample data to a temporary
 * file, points RADAR_DADOS at it and starts the form through RadarWinApp.Inicia; Dispose closes
 * the company and deletes the copy. xUnit builds a new instance for each test, so every test
 * starts from an untouched copy with five records. Dialog-opening actions go through
 * Dialogos.Responde. Gravados reopens the file itself, so assertions on it see what was saved, not
 * what the form holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Folha.Windows;
using ELDETEC.Radar.Windows;
using ELDETEC.Windows.Forms;
using FPEvProg;
using Xunit;

namespace Tests
{
	/// <summary>FPEvProg's MainForm as EntryPoint starts it, on a copy of the sample company.</summary>
	public abstract class FPEvProgTeste : IDisposable
	{
		/// <summary>
		/// Each instance gets its own temporary name, which the constructor overwrites with the
		/// sample company.
		/// </summary>
		protected readonly string arquivo = Path.GetTempFileName();
		internal readonly MainForm form;

		protected FPEvProgTeste()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radar.xml"), arquivo, true);
			// Set before Inicia. ComandosDoFramework later points the variable at another file and
			// relies on the open-company command reading it again.
			Environment.SetEnvironmentVariable("RADAR_DADOS", arquivo);
			RadarWinApp app = new RadarWinApp { Titulo = "Cadastro de Eventos Programados", Nome = "Eventos Programados" };
			form = (MainForm)app.Inicia(typeof(MainForm));
			form.Show();
		}

		/// <summary>
		/// Virtual so a subclass can delete its own files after the base cleanup. The copy is
		/// deleted only after the company is closed.
		/// </summary>
		public virtual void Dispose()
		{
			form.Dispose();
			RadarInstance.FechaEmpresa();
			File.Delete(arquivo);
		}

		/// <summary>
		/// The name must match the form's field exactly: an unknown name makes GetField return null
		/// and the call throw NullReferenceException.
		/// </summary>
		protected T Campo<T>(string nome) { return Dialogos.Campo<T>(form, nome); }

		protected WKGrid Grid { get { return Campo<WKGrid>("wkGrid"); } }

		protected DataGridViewCell Celula(int linha, string coluna)
		{
			// The column is found by its field and then its Index, so cells are read by the grid's
			// current column position.
			return Grid.Rows[linha].Cells[Campo<WKGridColumn>(coluna).Index];
		}

		protected int Linha(string compInicial)
		{
			// Rows are found by their initial competência; First throws InvalidOperationException
			// when no row has it, and the topmost row wins when several do.
			return Grid.Rows.Cast<DataGridViewRow>().First(r => (string)Celula(r.Index, "compInicialGridColumn").Value == compInicial).Index;
		}

		/// <summary>Clicks a row of the grid, as the user picks a record.</summary>
		protected void Clica(string compInicial)
		{
			// OnCellClick is protected, so it is invoked by reflection; it raises the grid's
			// CellClick handlers for column 0 of the row, as a user's click would.
			typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, Linha(compInicial)) });
		}

		protected string Menu(string nome, DialogResult resposta = DialogResult.OK)
		{
			// Returns the text of the first dialog the command opens, answered with the given
			// result, or null when no dialog opened.
			return Dialogos.Responde(Campo<MenuItem>(nome).PerformClick, resposta);
		}

		/// <summary>
		/// Starts at the first root node and, for each segment, descends to the first child whose
		/// text ends with it; with no segments the root itself is returned. No(comp, "2025") stops
		/// at that year's node.
		/// </summary>
		protected static TreeNode No(TreeView tree, params string[] caminho)
		{
			TreeNode no = tree.Nodes[0];
			foreach (string texto in caminho)
				no = no.Nodes.Cast<TreeNode>().First(n => n.Text.EndsWith(texto));
			return no;
		}

		/// <summary>
		/// Opens a fresh Empresa from the file on each read, independent of the form's own copy.
		/// </summary>
		protected EvtosProgramados[] Gravados { get { return Empresa.Abre(arquivo).EvtosProgramados.ToArray(); } }

	}

	public class FPEvProgTests : FPEvProgTeste
	{
		[Fact]
		public void AbreComAEmpresaEOPeriodoVisivelDoMaisNovo()
		{
			Assert.Contains("Empresa Exemplo Ltda", form.Text);
			TreeNode raiz = Campo<CompetenciaTreeView>("compTreeView").Nodes[0];
			// Years are listed newest first, and the first month under the newest year is its last
			// one.
			Assert.Equal(new[] { "2026", "2025" }, raiz.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal("12/2026", raiz.Nodes[0].Nodes[0].Text);
			// With the root selected at start, the grid lists all five sample records and the
			// status bar counts them.
			Assert.Equal(5, Grid.Rows.Count);
			Assert.Equal("07/2026", Celula(0, "compInicialGridColumn").Value);
			Assert.Equal("5 registro(s)", Campo<RadarStatusBar>("radarStatusBar").Text);
		}

		[Fact]
		public void ArvoresRecarregamAGrade()
		{
			CompetenciaTreeView comp = Campo<CompetenciaTreeView>("compTreeView");
			// Selecting a year or month filters the grid to that period; reselecting the root
			// brings back all five.
			comp.SelectedNode = No(comp, "2025");
			Assert.Equal("13/2025", Celula(0, "compInicialGridColumn").Value);
			Assert.Equal(1, Grid.Rows.Count);
			comp.SelectedNode = No(comp, "2026", "06/2026");
			Assert.Equal(2, Grid.Rows.Count);
			comp.SelectedNode = comp.Nodes[0];
			Assert.Equal(5, Grid.Rows.Count);
			WKTabControl abas = Campo<WKTabControl>("treeTabControl");
			// Tab 1 holds the employee tree and tab 2 the event tree; selecting a node in either
			// filters the grid the same way.
			abas.SelectedIndex = 1;
			FuncionarioTreeView func = Campo<FuncionarioTreeView>("funcTreeView");
			func.SelectedNode = No(func, "Ana Souza");
			Assert.Equal(new[] { "06/2026", "02/2026" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => Celula(r.Index, "compInicialGridColumn").Value));
			abas.SelectedIndex = 2;
			EventoTreeView evto = Campo<EventoTreeView>("evtoTreeView");
			evto.SelectedNode = No(evto, "Adicional noturno");
			Assert.Equal("05/2026", Celula(0, "compInicialGridColumn").Value);
			Assert.Equal(1, Grid.Rows.Count);
		}

		[Fact]
		public void ColunasSemMapeamentoMostramNomesVariosEAusentes()
		{
			// Rows are looked up by competência rather than position, so the checks do not depend
			// on the grid's order.
			int coletivo = Linha("06/2026"), semFuncionario = Linha("07/2026"), semEvento = Linha("13/2025");
			Assert.Equal("05/2026", Celula(coletivo, "referenciaGridColumn").Value);
			Assert.Equal("", Celula(semFuncionario, "referenciaGridColumn").Value);
			// A collective record has many employees and events, so names show "Vários" and codes
			// "-".
			Assert.Equal(new object[] { "Vários", "-", "Vários", "-" }, new[] { "funcsGridColumn", "codFuncsGridColumn", "evtosGridColumn", "codEvtosGridColumn" }.Select(c => Celula(coletivo, c).Value));
			Assert.Equal("Empregado não encontrado", Celula(semFuncionario, "funcsGridColumn").Value);
			// A record whose employee is missing from the company shows a red placeholder instead
			// of a name.
			Assert.Equal(System.Drawing.Color.Red, Celula(semFuncionario, "funcsGridColumn").Style.ForeColor);
			Assert.Equal("Faltas", Celula(semFuncionario, "evtosGridColumn").Value);
			Assert.Equal("Evento não encontrado", Celula(semEvento, "evtosGridColumn").Value);
			Assert.Equal("104", Celula(semEvento, "codFuncsGridColumn").Value);
			Assert.Equal("Mensal", Celula(coletivo, "tipoFolhaGridColumn").Value);
		}

		[Fact]
		public void RegistroEditadoSubstituiALinha()
		{
			// Clicking a row loads that record into the per-employee panel and switches the action
			// label to editing.
			Clica("02/2026");
			Assert.Equal("Alteração", Campo<Label>("acaoLabel").Text);
			LancamentoEmpregadoPorNEventosUserControl painel = Campo<LancamentoEmpregadoPorNEventosUserControl>("lanctoEmpregadoPorNEventosUserControl");
			Assert.Equal("02/2026", Dialogos.Campo<MaskedTextBox>(painel, "compInicialTextBox").Text);
			Assert.Equal(2, Dialogos.Campo<ListView>(painel, "itensListView").Items.Count);
			Dialogos.Campo<TextBox>(painel, "observacaoTextBox").Text = "Revisto";
			Dialogos.Campo<MaskedTextBox>(painel, "compFinalTextBox").Text = "04/2026";
			Campo<Button>("okButton").PerformClick();
			// Saving an edited record replaces its row, so the count stays five and the new
			// observation is in place.
			Assert.Equal(5, Grid.Rows.Count);
			Assert.Equal("Revisto", Celula(Linha("02/2026"), "observacoesGridColumn").Value);
			// The file must hold the new final competência while the item values and the employee
			// stay as they were.
			EvtosProgramados gravado = Gravados.Single(e => e.Id == 1);
			Assert.Equal("04/2026", gravado.CompetenciaFinal.ToString());
			Assert.Equal(new[] { 10.5m, 0m }, gravado.Eventos.Select(i => i.ValorReferencia));
			Assert.Equal(1u, gravado.IdUnicoFuncionario);
		}

		[Fact]
		public void RegistroDeOutroModoGuardaSeusItens()
		{
			// Items are captured before any edit. Each pass opens a panel of another mode, edits
			// only the observation of record 2 and saves; its stored items must come back
			// unchanged.
			string[] antes = Itens(Gravados.Single(e => e.Id == 2));
			foreach (string[] modo in new[] { new[] { "cadastrosEvtProgEmpMenuItem", "lanctoEmpregadoPorNEventosUserControl" }, new[] { "cadastrosEvtProgColetivoMenuItem", "lanctoEmpregadosColetivosUserControl" } })
			{
				Menu(modo[0]);
				Clica("05/2026");
				Dialogos.Campo<TextBox>(Campo<Control>(modo[1]), "observacaoTextBox").Text = modo[1];
				// Null here means saving opened no message.
				Assert.Null(Ok());
				Assert.Equal(antes, Itens(Gravados.Single(e => e.Id == 2)));
			}
		}

		[Fact]
		public void ExclusaoRecusadaAteOBloqueioEPerguntadaDepois()
		{
			Clica("02/2026");
			// The first record lies before the lock month, so deletion is refused with a message
			// and the grid keeps all five rows.
			Assert.Contains("mês/ano de bloqueio", Menu("editarExcluirMenuItem"));
			Assert.Equal(5, Grid.Rows.Count);
			Clica("07/2026");
			// Deletion asks for confirmation; answering No leaves all five records in the file.
			Assert.Equal("Tem certeza que deseja excluir este evento programado?", Menu("editarExcluirMenuItem", DialogResult.No));
			Assert.Equal(5, Gravados.Length);
			Menu("editarExcluirMenuItem", DialogResult.Yes);
			// Answering Yes removes record 4 from the grid and from the file.
			Assert.Equal(4, Grid.Rows.Count);
			Assert.DoesNotContain(Gravados, e => e.Id == 4);
		}

		[Fact]
		public void HorasEmCentesimosFicamGuardadas()
		{
			bool antes = form.Editor.LancarHorasCentesimais;
			try
			{
				Menu("exibirLancarHorasCentesimaisMenuItem");
				// A new MainForm sees the toggled value, so the setting outlives the form
				// instance.
				Assert.Equal(!antes, form.Editor.LancarHorasCentesimais);
				using (MainForm outro = new MainForm())
					Assert.Equal(!antes, outro.Editor.LancarHorasCentesimais);
			}
			finally
			{
				// The setting is restored in finally because it outlives the test and would change
				// the value type of hour items in later tests.
				if (form.Editor.LancarHorasCentesimais != antes) Menu("exibirLancarHorasCentesimaisMenuItem");
			}
		}

		[Fact]
		public void ConfigurarListaOcultaColunas()
		{
			MenuItem configurar = Campo<MenuItem>("exibirConfigurarListaMenuItem");
			// The submenu is read only after its Select event has run.
			configurar.PerformSelect();
			configurar.PerformSelect();
			Assert.Equal(10, configurar.MenuItems.Count);
			// Clicking a submenu entry hides the column of the same name.
			configurar.MenuItems.Cast<MenuItem>().First(m => m.Text == "Observações").PerformClick();
			Assert.False(Campo<WKGridColumn>("observacoesGridColumn").Visible);
		}

		[Fact]
		public void ComandosDoFramework()
		{
			Menu("arquivoFecharEmpresaMenuItem");
			// Closing the company empties the grid; reopening through the menu reloads all five
			// records.
			Assert.False(RadarInstance.TemEmpresaAberta);
			Assert.Equal(0, Grid.Rows.Count);
			Menu("arquivoAbrirEmpresaMenuItem");
			Assert.Equal(5, Grid.Rows.Count);
			Clica("02/2026");
			TextBox observacao = Dialogos.Campo<TextBox>(Campo<Control>("lanctoEmpregadoPorNEventosUserControl"), "observacaoTextBox");
			observacao.Text = "Alterada";
			// Limpar restores the field to the loaded record's value, discarding the typed text.
			Menu("editarLimparMenuItem");
			Assert.Equal("Antes do bloqueio", observacao.Text);
			form.ActiveControl = observacao;
			observacao.SelectAll();
			// Cut and paste act on the active control, so the box is made active and its text
			// selected first; the text goes away and comes back.
			Menu("editarRecortarMenuItem");
			Assert.Equal("", observacao.Text);
			Menu("editarColarMenuItem");
			Assert.Equal("Antes do bloqueio", observacao.Text);
			Menu("editarIncluirMenuItem");
			Assert.Equal("Inclusão", Campo<Label>("acaoLabel").Text);
			CompetenciaTreeView comp = Campo<CompetenciaTreeView>("compTreeView");
			comp.SelectedNode = No(comp, "2025");
			Menu("exibirAtualizarMenuItem");
			// Atualizar reloads the full list even though the year filter had left a single row.
			Assert.Equal(5, Grid.Rows.Count);
			Menu("exibirBarraFerramentasMenuItem");
			Assert.False(Campo<RadarToolBar>("radarToolBar").Visible);
			Assert.Contains("Cadastro de Eventos Programados", Menu("ajudaSobreMenuItem"));
			// Hours per day for employee 1 come from the open company; the assertion at the end
			// shows them change once the other company is opened.
			Assert.Equal(8.8m, form.Editor.GetHorasDia(1, 1, new DateTime(2026, 2, 1)));
			// Another company: another name for employee 1, no active branch.
			Empresa outra = Empresa.Abre(arquivo);
			// Saved under a new temporary name, so the test's own copy stays unchanged.
			outra.Arquivo = Path.GetTempFileName();
			outra.Funcionarios[0].Nome = "Ana Costa";
			outra.Filiais.ForEach(f => f.Ativa = false);
			outra.Salva();
			Environment.SetEnvironmentVariable("RADAR_DADOS", outra.Arquivo);
			// The other file can be deleted right after opening, since the grid and the hours are
			// checked against what was loaded.
			Menu("arquivoAbrirEmpresaMenuItem");
			File.Delete(outra.Arquivo);
			Assert.Equal("Ana Costa", Celula(Linha("02/2026"), "funcsGridColumn").Value);
			Assert.Equal(7.33m, form.Editor.GetHorasDia(1, 1, new DateTime(2026, 2, 1)));
		}

		private T Painel<T>(string menu, string campo) where T : Control
		{
			// The menu command switches the form to that mode's panel before the panel is fetched.
			Menu(menu);
			return Campo<T>(campo);
		}

		private static void Escolhe(Control painel, string combo, string texto)
		{
			ComboBox box = Dialogos.Campo<ComboBox>(painel, combo);
			// Takes the first item whose text ends with the given text; First throws when none
			// does.
			box.SelectedItem = box.Items.Cast<object>().First(o => o.ToString().EndsWith(texto));
		}

		private static void Competencias(Control painel, string inicial, string final)
		{
			Dialogos.Campo<MaskedTextBox>(painel, "compInicialTextBox").Text = inicial;
			Dialogos.Campo<MaskedTextBox>(painel, "compFinalTextBox").Text = final;
		}

		/// <summary>Picks the item's key, types its two values and adds it to the list.</summary>
		private static void Item(Control painel, string chave, decimal referencia, decimal calculado)
		{
			// The key is chosen first because choosing it sets the value type of the value
			// controls, as HoraDigitadaEmHorasOuEmCentesimos shows.
			Escolhe(painel, "itemComboBox", chave);
			Dialogos.Campo<ValorRegraControl>(painel, "valorReferenciaControl").Valor = referencia;
			Dialogos.Campo<ValorRegraControl>(painel, "valorCalculadoControl").Valor = calculado;
			Dialogos.Campo<Button>(painel, "adicionarButton").PerformClick();
		}

		private string Ok() { return Dialogos.Responde(Campo<Button>("okButton").PerformClick, DialogResult.OK); }

		private static string[] Itens(EvtosProgramados evtos)
		{
			// Each item becomes "employee:event:reference:calculated"; the 0.## format drops
			// trailing zeros, so employee 3, event 2, 15 and 80 give "3:2:15:80".
			return evtos.Eventos.Select(i => string.Format("{0}:{1}:{2:0.##}:{3:0.##}", i.IdFuncionario, i.IdEvento, i.ValorReferencia, i.ValorCalculo)).ToArray();
		}

		[Fact]
		public void IncluiPorEmpregado()
		{
			LancamentoEmpregadoPorNEventosUserControl painel = Campo<LancamentoEmpregadoPorNEventosUserControl>("lanctoEmpregadoPorNEventosUserControl");
			Competencias(painel, "08/2026", "10/2026");
			Escolhe(painel, "cabecalhoComboBox", "Carla Mendes");
			Item(painel, "Adicional noturno", 15, 80);
			Item(painel, "Gratificação", 0, 200);
			Assert.Null(Ok());
			EvtosProgramados gravado = Gravados.Last();
			// Both items belong to employee 3, in the order they were added.
			Assert.Equal(new[] { "3:2:15:80", "3:4:0:200" }, Itens(gravado));
			Assert.Equal(3u, gravado.IdUnicoFuncionario);
			// A per-employee record keeps its employee in the header and 0 as its single event.
			Assert.Equal(0, gravado.IdUnicoEvento);
			Assert.Equal("Carla Mendes", Celula(Linha("08/2026"), "funcsGridColumn").Value);
		}

		[Fact]
		public void IncluiPorEvento()
		{
			LancamentoEventoPorNEmpregadosUserControl painel = Painel<LancamentoEventoPorNEmpregadosUserControl>("cadastrosEvtProgEvtoMenuItem", "lanctoEventoPorNEmpregadosUserControl");
			Assert.True(painel.Visible);
			Competencias(painel, "08/2026", "08/2026");
			Escolhe(painel, "cabecalhoComboBox", "Faltas");
			Item(painel, "Ana Souza", 2, 100);
			Item(painel, "Diego Alves", 1, 50);
			Assert.Null(Ok());
			EvtosProgramados gravado = Gravados.Last();
			Assert.Equal(new[] { "1:3:2:100", "4:3:1:50" }, Itens(gravado));
			// A per-event record is the mirror: 0 as its employee and event 3 in the header, with
			// one item per employee.
			Assert.Equal(0u, gravado.IdUnicoFuncionario);
			Assert.Equal(3, gravado.IdUnicoEvento);
		}

		[Fact]
		public void IncluiColetivoParaOsSelecionadosEVoltaAoPainel()
		{
			LancamentoEmpregadosColetivosUserControl painel = Painel<LancamentoEmpregadosColetivosUserControl>("cadastrosEvtProgColetivoMenuItem", "lanctoEmpregadosColetivosUserControl");
			SelecaoFuncionariosControl selecao = Campo<SelecaoFuncionariosControl>("selecaoFuncionariosControl");
			selecao.Funcionarios = form.Editor.FuncionarioFolhaBiz.BuscaSimplificado().Where(f => f.Id == 1 || f.Id == 4).ToArray();
			Competencias(painel, "11/2026", "11/2026");
			Item(painel, "Gratificação", 0, 300);
			Item(painel, "Adicional noturno", 10, 50);
			Assert.Null(Ok());
			// Two employees times two items give four stored items, grouped by employee and kept
			// in the order the items were added.
			Assert.Equal(new[] { "1:4:0:300", "1:2:10:50", "4:4:0:300", "4:2:10:50" }, Itens(Gravados.Last()));
			selecao.Funcionarios = null;
			Clica("11/2026");
			// Clicking the saved record restores the employee selection that was cleared just
			// before, and the list shows the two items once, not once per employee.
			Assert.Equal(new uint[] { 1, 4 }, selecao.Funcionarios.Select(f => f.Id));
			Assert.Equal(2, Dialogos.Campo<ListView>(painel, "itensListView").Items.Count);
		}

		[Fact]
		public void HoraDigitadaEmHorasOuEmCentesimos()
		{
			LancamentoEmpregadoPorNEventosUserControl painel = Campo<LancamentoEmpregadoPorNEventosUserControl>("lanctoEmpregadoPorNEventosUserControl");
			ValorRegraControl referencia = Dialogos.Campo<ValorRegraControl>(painel, "valorReferenciaControl");
			ListView lista = Dialogos.Campo<ListView>(painel, "itensListView");
			Escolhe(painel, "itemComboBox", "Horas extras 50%");
			// This event takes hours, so the reference control is in hours mode and shows the text
			// as typed.
			Assert.Equal(TipoValorRegra.Horas, referencia.TipoValor);
			Dialogos.Campo<HoraTextBox>(referencia, "horaTextBox").Text = "008:30";
			Dialogos.Campo<Button>(painel, "adicionarButton").PerformClick();
			Assert.Equal("008:30", lista.Items[0].SubItems[1].Text);
			try
			{
				Menu("exibirLancarHorasCentesimaisMenuItem");
				// Incluir clears the panel, so choosing the event again picks up the centesimal
				// setting: the reference becomes a plain value and 8,50 is stored as 8.5.
				Menu("editarIncluirMenuItem");
				Escolhe(painel, "itemComboBox", "Horas extras 50%");
				Assert.Equal(TipoValorRegra.Valor, referencia.TipoValor);
				Dialogos.Campo<WKValorTextBox>(referencia, "wkValorTextBox").Text = "8,50";
				Dialogos.Campo<Button>(painel, "adicionarButton").PerformClick();
				Assert.Equal("8,50", lista.Items[0].SubItems[1].Text);
				Assert.Equal(8.5m, Dialogos.Campo<System.Collections.Generic.List<EvtoProgramado>>(painel, "itens")[0].ValorReferencia);
			}
			finally
			{
				// Toggles back the setting switched at the start of try.
				Menu("exibirLancarHorasCentesimaisMenuItem");
			}
		}

		[Fact]
		public void PainelIncompletoNaoGrava()
		{
			LancamentoEmpregadoPorNEventosUserControl painel = Campo<LancamentoEmpregadoPorNEventosUserControl>("lanctoEmpregadoPorNEventosUserControl");
			// Saving reports the first missing piece in order: initial competência, then final
			// competência (month 14 is invalid), then employee, then items.
			Assert.Equal("Informe uma competência inicial válida (mês/ano).", Ok());
			Competencias(painel, "08/2026", "14/2026");
			Assert.Equal("Informe uma competência final válida (mês/ano).", Ok());
			Competencias(painel, "08/2026", "09/2026");
			Assert.Equal("Selecione o empregado.", Ok());
			Escolhe(painel, "cabecalhoComboBox", "Ana Souza");
			Assert.Equal("Adicione ao menos um item à lista.", Ok());
			// None of the refused saves reached the file.
			Assert.Equal(5, Gravados.Length);
		}
	}
}
