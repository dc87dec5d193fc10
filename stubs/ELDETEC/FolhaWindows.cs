// Stand-in for the in-house ELDETEC framework: the payroll trees of competências and events.
using System;
using System.Windows.Forms;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;
using ELDETEC.Windows.Forms;

namespace ELDETEC.Radar.Folha.Windows
{
	public class CompetenciaTreeViewEventArgs : EventArgs
	{
		public CompetenciaTreeViewEventArgs(Competencia competencia) { Competencia = competencia; }

		public Competencia Competencia { get; private set; }
	}

	public delegate void CompetenciaTreeViewEventHandler(object sender, CompetenciaTreeViewEventArgs e);

	/// <summary>The competências of a period by year, under one root.</summary>
	public class CompetenciaTreeView : DataTreeView
	{
		public TipoOrdenacao Ordenacao { get; set; }

		public PeriodosEmpresarial PeriodosEmpresarial { get; set; }

		public event DataTreeViewAnoEventHandler SelecionouAno;

		public event CompetenciaTreeViewEventHandler SelecionouCompetencia;

		/// <summary>Every competência from inicial to final (13 after 12 of each year), by year.</summary>
		public void SetPeriodo(Competencia inicial, Competencia final)
		{
			TreeNode raiz = NovaRaiz("Competências");
			bool decrescente = Ordenacao == TipoOrdenacao.Decrescente;
			for (Competencia comp = inicial; comp <= final; comp = comp.Mes == 13 ? new Competencia(1, (ushort)(comp.Ano + 1)) : new Competencia((ushort)(comp.Mes + 1), comp.Ano))
			{
				string ano = comp.Ano.ToString();
				TreeNode noAno = raiz.Nodes[ano] ?? Insere(raiz.Nodes, new TreeNode(ano) { Name = ano, Tag = (int)comp.Ano }, decrescente);
				Insere(noAno.Nodes, new TreeNode(comp.ToString()) { Tag = comp }, decrescente);
			}
		}

		private static TreeNode Insere(TreeNodeCollection nodes, TreeNode node, bool noInicio)
		{
			nodes.Insert(noInicio ? 0 : nodes.Count, node);
			return node;
		}

		protected override void OnSelecionou(TreeNode node)
		{
			if (node.Tag is int)
			{
				if (SelecionouAno != null) SelecionouAno(this, new AnoSelecionadoEventArgs((int)node.Tag));
			}
			else if (SelecionouCompetencia != null)
				SelecionouCompetencia(this, new CompetenciaTreeViewEventArgs((Competencia)node.Tag));
		}
	}

	public class EventoTreeViewEventArgs : EventArgs
	{
		public EventoTreeViewEventArgs(EventoSistema evento) { Evento = evento; }

		public EventoSistema Evento { get; private set; }
	}

	public delegate void EventoTreeViewEventHandler(object sender, EventoTreeViewEventArgs e);

	/// <summary>The company's events under one root.</summary>
	public class EventoTreeView : DataTreeView
	{
		public event EventoTreeViewEventHandler SelecionouEvento;

		protected override void Carrega(Empresa empresa)
		{
			TreeNode raiz = NovaRaiz("Eventos");
			foreach (EventoSistema evento in new EventoBiz(empresa).Busca(new EventoFiltro()))
				raiz.Nodes.Add(new TreeNode(evento.ToString()) { Tag = evento });
		}

		protected override void OnSelecionou(TreeNode node)
		{
			if (SelecionouEvento != null) SelecionouEvento(this, new EventoTreeViewEventArgs((EventoSistema)node.Tag));
		}
	}
}
