// Stand-in for the in-house ELDETEC framework: the business objects, as they are kept in the data file.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ELDETEC.Radar.Objetos
{
	public class FuncionarioSimplificado
	{
		public uint Id;
		public uint Codigo;
		public string Nome;
		public ushort IdFilial;

		public override string ToString() { return string.Format("{0} - {1}", Codigo, Nome); }
	}

	public class Funcionario : FuncionarioSimplificado
	{
		public static readonly string DescricaoTela = "empregado";

		public decimal Salario;
		/// <summary>Hours a week in the contract; monthly employees' hours a day come from it.</summary>
		public decimal HorasSemanais;
		public List<ValeTransporte> ValesTransporte = new List<ValeTransporte>();
	}

	/// <summary>One transport-voucher line of an employee: the fare and the trips a day.</summary>
	public class ValeTransporte
	{
		public decimal Tarifa;
		public int ViagensDia;
	}

	public class CentroCusto
	{
		public ushort Id;
		public string Descricao;
	}

	/// <summary>The company's periods: the first and the last competência with data.</summary>
	public class PeriodosEmpresarial
	{
		public Competencia Primeira;
		public Competencia Ultima;
	}
}

namespace ELDETEC.Radar.Folha.Objetos
{
	public enum TipoValorRegra { Nenhum, Valor, Horas, Percentual, Dias }

	public enum TipoFolha { Mensal, Adiantamento, Complementar, DecimoTerceiro }

	public enum TipoTratamentoRedundancia { Somar, Substituir, Manter }

	public class FilialFolha
	{
		public ushort Id;
		public string Nome;
		public bool Ativa = true;
		public bool ConsiderarMesmaSemanaPerdaDSR;
		public bool ConsiderarReferenciaEmDias;
	}

	public class EventoSistema
	{
		public ushort Id;
		public ushort Codigo;
		public string Descricao;
		public TipoValorRegra TipoValorReferencia;
		public TipoValorRegra TipoValorCalculado;

		public override string ToString() { return string.Format("{0} - {1}", Codigo, Descricao); }
	}

	public class EventoFiltro
	{
	}

	public class RegraDescricao
	{
		public TipoValorRegra TipoValorReferencia;
		public TipoValorRegra TipoValorCalculado;
	}

	public class PeriodoMovimentacaoBloqueio
	{
		/// <summary>Entries starting at or before this month are locked.</summary>
		public Competencia BloquearAte;
		public DateTime InicioVisualizacao;
		public DateTime TerminoVisualizacao;

		public Competencia CompetenciaInicioVisualizacao { get { return new Competencia(InicioVisualizacao); } }
		public Competencia CompetenciaTerminoVisualizacao { get { return new Competencia(TerminoVisualizacao); } }
	}

	/// <summary>One employee's value for one event in a scheduled entry.</summary>
	public class EvtoProgramado
	{
		public uint IdFuncionario { get; set; }
		public ushort IdEvento { get; set; }
		public decimal ValorReferencia { get; set; }
		public decimal ValorCalculo { get; set; }

		// The entry's own fields, filled on export and read on import, so one line is a whole entry.
		[XmlIgnore] public Competencia CompetenciaInicial { get; set; }
		[XmlIgnore] public Competencia CompetenciaFinal { get; set; }
		[XmlIgnore] public TipoFolha TipoFolha { get; set; }
		[XmlIgnore] public TipoTratamentoRedundancia TipoTratamentoRedundancia { get; set; }

		internal EvtoProgramado Copia() { return (EvtoProgramado)MemberwiseClone(); }
	}

	/// <summary>A scheduled entry: its competência range and options, and one item per employee and event.</summary>
	public class EvtosProgramados : IComparable, ICloneable
	{
		public uint Id { get; set; }
		public Competencia CompetenciaInicial { get; set; }
		public Competencia CompetenciaFinal { get; set; }
		public TipoFolha TipoFolha { get; set; }
		public Competencia Referencia { get; set; }
		public TipoTratamentoRedundancia TipoTratamentoRedundancia { get; set; }
		public string Observacao { get; set; }
		/// <summary>The one employee of every item, 0 for several.</summary>
		public uint IdUnicoFuncionario { get; set; }
		/// <summary>The one event of every item, 0 for several.</summary>
		public ushort IdUnicoEvento { get; set; }
		public List<EvtoProgramado> Eventos { get; set; }

		public EvtosProgramados()
		{
			Eventos = new List<EvtoProgramado>();
		}

		/// <summary>Newest first, then by id.</summary>
		public int CompareTo(object obj)
		{
			EvtosProgramados outro = (EvtosProgramados)obj;
			int comp = outro.CompetenciaInicial.CompareTo(CompetenciaInicial);
			return comp != 0 ? comp : Id.CompareTo(outro.Id);
		}

		public object Clone()
		{
			EvtosProgramados copia = (EvtosProgramados)MemberwiseClone();
			copia.Eventos = Eventos.ConvertAll(e => e.Copia());
			return copia;
		}
	}

	public class EvtosProgramadosFiltro
	{
		public uint IdFuncionario;
		public ushort IdEvento;
		public Competencia CompetenciaInicial;
		public Competencia CompetenciaFinal;
		public bool IncluirComplementares;
	}
}
