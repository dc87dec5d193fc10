using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELDETEC;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;
using ELDETEC.Radar.Windows;
using ELDETEC.Windows.Forms;
using ELDETEC.Windows.Forms.Validators;

namespace FPEvProg
{
	/// <summary>
	/// What the three entry modes share: the competências, tipo de folha, referência, tratamento de
	/// redundância and observação of the record, and a list of items typed one at a time: a key
	/// (an event or an employee, as the mode says) with its valor referência and valor calculado,
	/// each a ValorRegraControl set by the event's rule.
	/// </summary>
	public abstract class LancamentoEvtosProgramadosUserControl : WKUserControl
	{
		protected MaskedTextBox compInicialTextBox;
		protected MaskedTextBox compFinalTextBox;
		protected MaskedTextBox referenciaTextBox;
		protected ComboBox tipoFolhaComboBox;
		protected ComboBox redundanciaComboBox;
		protected TextBox observacaoTextBox;
		protected Label cabecalhoLabel;
		protected ComboBox cabecalhoComboBox;
		protected Label itemLabel;
		protected ComboBox itemComboBox;
		protected ValorRegraControl valorReferenciaControl;
		protected ValorRegraControl valorCalculadoControl;
		protected Button adicionarButton;
		protected Button removerButton;
		protected ListView itensListView;
		/// <summary>The items typed so far: the mode fills in the employee or the event the list does not hold.</summary>
		protected readonly List<EvtoProgramado> itens = new List<EvtoProgramado>();
		/// <summary>The record's items kept aside as they were shown: those the list does not hold, or the collective list's own values per employee.</summary>
		protected readonly List<EvtoProgramado> outros = new List<EvtoProgramado>();
		private readonly List<Validator> validators = new List<Validator>();
		/// <summary>True when the list holds events (per employee, collective), false when employees (per event).</summary>
		private readonly bool listaDeEventos;

		public EvtosProgramadosRegistroEditor Editor { get; set; }

		protected LancamentoEvtosProgramadosUserControl(bool listaDeEventos)
		{
			this.listaDeEventos = listaDeEventos;
			InitializeComponent();
			itemLabel.Text = listaDeEventos ? "Evento" : "Empregado";
			cabecalhoLabel.Text = listaDeEventos ? "Empregado" : "Evento";
		}

		private T Adiciona<T>(T control, string rotulo, int x, int y, int largura) where T : Control
		{
			if (rotulo != null)
				Controls.Add(new Label { Text = rotulo, Left = x, Top = y + 3, AutoSize = true });
			control.SetBounds(rotulo == null ? x : x + 80, y, largura, control.Height);
			Controls.Add(control);
			return control;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			compInicialTextBox = Adiciona(new MaskedTextBox { Mask = "00/0000" }, "Comp. Inicial", 4, 4, 60);
			compFinalTextBox = Adiciona(new MaskedTextBox { Mask = "00/0000" }, "Comp. Final", 180, 4, 60);
			referenciaTextBox = Adiciona(new MaskedTextBox { Mask = "00/0000" }, "Referência", 356, 4, 60);
			tipoFolhaComboBox = Adiciona(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Tipo Folha", 4, 32, 150);
			redundanciaComboBox = Adiciona(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "Redundância", 270, 32, 150);
			tipoFolhaComboBox.Items.AddRange(Enum.GetValues(typeof(TipoFolha)).Cast<object>().ToArray());
			redundanciaComboBox.Items.AddRange(Enum.GetValues(typeof(TipoTratamentoRedundancia)).Cast<object>().ToArray());
			cabecalhoComboBox = Adiciona(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 84, 60, 336);
			Controls.Add(cabecalhoLabel = new Label { Left = 4, Top = 63, AutoSize = true });
			itemComboBox = Adiciona(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 84, 88, 180);
			Controls.Add(itemLabel = new Label { Left = 4, Top = 91, AutoSize = true });
			valorReferenciaControl = Adiciona(new ValorRegraControl(), null, 268, 88, 70);
			valorReferenciaControl.DescricaoLabel = Adiciona(new Label { AutoSize = true }, null, 340, 91, 36);
			valorCalculadoControl = Adiciona(new ValorRegraControl(), null, 378, 88, 70);
			valorCalculadoControl.DescricaoLabel = Adiciona(new Label { AutoSize = true }, null, 450, 91, 36);
			adicionarButton = Adiciona(new Button { Text = "Adicionar" }, null, 268, 114, 75);
			removerButton = Adiciona(new Button { Text = "Remover" }, null, 346, 114, 75);
			itensListView = Adiciona(new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Height = 120 }, null, 4, 142, 540);
			itensListView.Columns.Add(string.Empty, 250);
			itensListView.Columns.Add("Valor Referência", 120);
			itensListView.Columns.Add("Valor Calculado", 120);
			observacaoTextBox = Adiciona(new TextBox(), "Observação", 4, 270, 460);
			itemComboBox.SelectedIndexChanged += delegate { AplicaRegra(0, 0); };
			cabecalhoComboBox.SelectedIndexChanged += delegate { AplicaRegra(0, 0); MostraItens(); };
			adicionarButton.Click += new EventHandler(adicionarButton_Click);
			removerButton.Click += new EventHandler(removerButton_Click);
			itensListView.SelectedIndexChanged += new EventHandler(itensListView_SelectedIndexChanged);
			ResumeLayout(false);
		}

		/// <summary>Called by MainForm: required fields, the mode's own among them, join the form's validator.</summary>
		public void SetFormValidator(FormValidator formValidator)
		{
			Valida(compInicialTextBox, "Informe uma competência inicial válida (mês/ano).", () => Le(compInicialTextBox) != Competencia.MinValue);
			Valida(compFinalTextBox, "Informe uma competência final válida (mês/ano).", () => Le(compFinalTextBox) != Competencia.MinValue);
			Valida(referenciaTextBox, "Informe uma referência válida (mês/ano) ou deixe-a em branco.", () => !referenciaTextBox.MaskFull || Le(referenciaTextBox) != Competencia.MinValue);
			AdicionaValidators();
			Valida(itemComboBox, "Adicione ao menos um item à lista.", () => itens.Count > 0);
			foreach (Validator validator in validators)
				validator.FormValidator = formValidator;
		}

		protected void Valida(Control control, string mensagem, Func<bool> condicao)
		{
			validators.Add(new CustomValidator { ControlToValidate = control, ErrorMessage = mensagem, Condicao = condicao });
		}

		/// <summary>The mode's own validators.</summary>
		protected abstract void AdicionaValidators();

		public void EnableValidators(bool habilitar)
		{
			foreach (Validator validator in validators)
				validator.Enabled = habilitar;
		}

		/// <summary>The competência typed, or MinValue when blank or invalid.</summary>
		private static Competencia Le(MaskedTextBox box)
		{
			try
			{
				return box.MaskFull ? Competencia.Parse(box.Text) : Competencia.MinValue;
			}
			catch (ArgumentException)
			{
				return Competencia.MinValue;
			}
		}

		private static void Mostra(MaskedTextBox box, Competencia competencia)
		{
			box.Text = competencia == Competencia.MinValue ? string.Empty : competencia.ToString();
		}

		public void OnMostraRegistros(RegistroEventArgs e)
		{
			EvtosProgramados evtos = (EvtosProgramados)e.Registros[0].Editado;
			Mostra(compInicialTextBox, evtos.CompetenciaInicial);
			Mostra(compFinalTextBox, evtos.CompetenciaFinal);
			Mostra(referenciaTextBox, evtos.Referencia);
			tipoFolhaComboBox.SelectedItem = evtos.TipoFolha;
			redundanciaComboBox.SelectedItem = evtos.TipoTratamentoRedundancia;
			observacaoTextBox.Text = evtos.Observacao;
			CarregaListas();
			itens.Clear();
			outros.Clear();
			itens.AddRange(Mostra(evtos));
			MostraItens();
			AplicaRegra(0, 0);
		}

		public void OnRecuperaRegistros(RegistroEventArgs e)
		{
			EvtosProgramados evtos = (EvtosProgramados)e.Registros[0].Editado;
			evtos.CompetenciaInicial = Le(compInicialTextBox);
			evtos.CompetenciaFinal = Le(compFinalTextBox);
			evtos.Referencia = Le(referenciaTextBox);
			evtos.TipoFolha = (TipoFolha)tipoFolhaComboBox.SelectedItem;
			evtos.TipoTratamentoRedundancia = (TipoTratamentoRedundancia)redundanciaComboBox.SelectedItem;
			evtos.Observacao = observacaoTextBox.Text;
			evtos.Eventos = Recupera();
			List<uint> funcs = evtos.Eventos.Select(i => i.IdFuncionario).Distinct().ToList();
			List<ushort> eventos = evtos.Eventos.Select(i => i.IdEvento).Distinct().ToList();
			evtos.IdUnicoFuncionario = funcs.Count == 1 ? funcs[0] : 0;
			evtos.IdUnicoEvento = eventos.Count == 1 ? eventos[0] : (ushort)0;
		}

		/// <summary>Shows the record's own part and returns the items of the list.</summary>
		protected abstract IEnumerable<EvtoProgramado> Mostra(EvtosProgramados evtos);

		/// <summary>The record's items, one per employee and event.</summary>
		protected abstract List<EvtoProgramado> Recupera();

		/// <summary>
		/// The header lists employees when the items are events, and events when they are
		/// employees; both come from the company, keeping what is picked.
		/// </summary>
		private void CarregaListas()
		{
			object[] eventos = Editor.EventoBiz.Busca(new EventoFiltro());
			object[] funcionarios = Editor.FuncionarioFolhaBiz.BuscaSimplificado();
			CarregaCombo(cabecalhoComboBox, listaDeEventos ? funcionarios : eventos);
			CarregaCombo(itemComboBox, listaDeEventos ? eventos : funcionarios);
		}

		/// <summary>The event whose rule an item's values follow; with no item, the one picked. 0 for none.</summary>
		private ushort IdEventoRegra(EvtoProgramado item)
		{
			if (listaDeEventos && item != null)
				return item.IdEvento;
			EventoSistema evento = (listaDeEventos ? itemComboBox.SelectedItem : cabecalhoComboBox.SelectedItem) as EventoSistema;
			return evento == null ? (ushort)0 : evento.Id;
		}

		private string Descricao(EvtoProgramado item)
		{
			object chave = listaDeEventos ? (object)Editor.LeEvento(item.IdEvento) : Editor.LeFuncionario(item.IdFuncionario);
			return chave == null ? "não encontrado" : chave.ToString();
		}

		private bool MesmaChave(EvtoProgramado a, EvtoProgramado b)
		{
			return listaDeEventos ? a.IdEvento == b.IdEvento : a.IdFuncionario == b.IdFuncionario;
		}

		protected static void CarregaCombo(ComboBox combo, object[] itens)
		{
			object selecionado = combo.SelectedItem;
			combo.Items.Clear();
			combo.Items.AddRange(itens);
			combo.SelectedItem = selecionado;
		}

		protected static void Seleciona<T>(ComboBox combo, Func<T, bool> condicao)
		{
			combo.SelectedItem = combo.Items.Cast<T>().FirstOrDefault(condicao);
		}

		/// <summary>Sets both value fields by the rule of the event in use, with the values given.</summary>
		protected void AplicaRegra(decimal referencia, decimal calculado)
		{
			RegraDescricao regra = Editor.EvtosProgramadosBiz.LeDescricaoRegra(IdEventoRegra(null));
			AplicaRegra(valorReferenciaControl, regra.TipoValorReferencia, referencia);
			AplicaRegra(valorCalculadoControl, regra.TipoValorCalculado, calculado);
		}

		private void AplicaRegra(ValorRegraControl control, TipoValorRegra tipo, decimal valor)
		{
			switch (tipo)
			{
				case TipoValorRegra.Horas:
					if (Editor.LancarHorasCentesimais)
						control.ToValorComoHoras(valor);
					else
						control.ToHoras(valor);
					break;
				case TipoValorRegra.Dias:
					control.ToDias(valor);
					break;
				case TipoValorRegra.Percentual:
					control.ToPercentual(valor);
					break;
				case TipoValorRegra.Valor:
					control.ToValor(valor);
					break;
				default:
					control.ToNenhum();
					break;
			}
			control.Enabled = tipo != TipoValorRegra.Nenhum;
		}

		private string Texto(decimal valor, TipoValorRegra tipo)
		{
			return tipo == TipoValorRegra.Horas && !Editor.LancarHorasCentesimais ? Conversao.ParaHora(valor).ToString() : valor.ToString("N2", StringHelper.Cultura);
		}

		protected void MostraItens()
		{
			itensListView.Items.Clear();
			foreach (EvtoProgramado item in itens)
			{
				RegraDescricao regra = Editor.EvtosProgramadosBiz.LeDescricaoRegra(IdEventoRegra(item));
				itensListView.Items.Add(new ListViewItem(new[] { Descricao(item), Texto(item.ValorReferencia, regra.TipoValorReferencia), Texto(item.ValorCalculo, regra.TipoValorCalculado) }));
			}
		}

		/// <summary>Adds the picked key with its values to the list, or replaces its values there.</summary>
		private void adicionarButton_Click(object sender, EventArgs e)
		{
			object chave = itemComboBox.SelectedItem;
			if (chave == null || IdEventoRegra(null) == 0)
				return;
			EvtoProgramado item = new EvtoProgramado();
			if (listaDeEventos)
				item.IdEvento = ((EventoSistema)chave).Id;
			else
				item.IdFuncionario = ((FuncionarioSimplificado)chave).Id;
			item.ValorReferencia = valorReferenciaControl.Valor;
			item.ValorCalculo = valorCalculadoControl.Valor;
			int indice = itens.FindIndex(i => MesmaChave(i, item));
			if (indice < 0)
				itens.Add(item);
			else
				itens[indice] = item;
			MostraItens();
		}

		private void removerButton_Click(object sender, EventArgs e)
		{
			if (itensListView.SelectedIndices.Count > 0)
			{
				itens.RemoveAt(itensListView.SelectedIndices[0]);
				MostraItens();
			}
		}

		/// <summary>An item picked in the list comes back into the key and value fields.</summary>
		private void itensListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (itensListView.SelectedIndices.Count > 0)
			{
				EvtoProgramado item = itens[itensListView.SelectedIndices[0]];
				if (listaDeEventos)
					Seleciona<EventoSistema>(itemComboBox, ev => ev.Id == item.IdEvento);
				else
					Seleciona<FuncionarioSimplificado>(itemComboBox, f => f.Id == item.IdFuncionario);
				AplicaRegra(item.ValorReferencia, item.ValorCalculo);
			}
		}
	}
}
