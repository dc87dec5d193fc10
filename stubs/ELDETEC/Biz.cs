// Stand-in for the in-house ELDETEC framework: the business classes, querying and writing the open company's data.
using System;
using System.Collections.Generic;
using System.Linq;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;

namespace ELDETEC.Radar.Biz
{
	public class RadarBiz
	{
		public RadarBiz(Empresa empresa) { Empresa = empresa; }

		public Empresa Empresa { get; set; }
	}

	public class CentroCustoBiz : RadarBiz
	{
		public CentroCustoBiz(Empresa empresa) : base(empresa) { }

		public CentroCusto[] Busca() { return Empresa.CentrosCusto.ToArray(); }
	}
}

namespace ELDETEC.Radar.Folha.Biz
{
	using ELDETEC.Radar.Biz;

	public class EventoBiz : RadarBiz
	{
		public EventoBiz(Empresa empresa) : base(empresa) { }

		public EventoSistema[] Busca(EventoFiltro filtro) { return Empresa.Eventos.OrderBy(e => e.Codigo).ToArray(); }

		public PeriodoMovimentacaoBloqueio LePeriodoMovimentacaoBloqueio() { return Empresa.Periodo; }
	}

	public class RegraBiz : RadarBiz
	{
		public RegraBiz(Empresa empresa) : base(empresa) { }
	}

	public class FilialFolhaBiz : RadarBiz
	{
		public FilialFolhaBiz(Empresa empresa) : base(empresa) { }

		public FilialFolha[] Busca(bool somenteAtivas) { return Empresa.Filiais.Where(f => f.Ativa || !somenteAtivas).ToArray(); }
	}

	public class FuncionarioFolhaBiz : RadarBiz
	{
		public FuncionarioFolhaBiz(Empresa empresa) : base(empresa) { }

		public FuncionarioSimplificado[] BuscaSimplificado() { return Empresa.Funcionarios.OrderBy(f => f.Codigo).ToArray(); }

		public Funcionario[] Busca() { return Empresa.Funcionarios.OrderBy(f => f.Codigo).ToArray(); }

		/// <summary>
		/// Hours a day of a monthly employee: the weekly hours over the days worked in a week, six,
		/// or five when the branch counts the lost DSR in the same week.
		/// </summary>
		public decimal BuscaHorasDiaMensalista(uint idFuncionario, DateTime dataInicial, bool considerarMesmaSemanaPerdaDSR)
		{
			Funcionario funcionario = Empresa.Funcionarios.First(f => f.Id == idFuncionario);
			return Math.Round(funcionario.HorasSemanais / (considerarMesmaSemanaPerdaDSR ? 5 : 6), 2);
		}
	}

	public class EvtosProgramadosBiz : RadarBiz
	{
		public EvtosProgramadosBiz(Empresa empresa) : base(empresa) { }

		/// <summary>Copies of the entries whose competência range overlaps the filter's.</summary>
		public EvtosProgramados[] Busca(EvtosProgramadosFiltro filtro)
		{
			return Empresa.EvtosProgramados.Where(e =>
				e.CompetenciaInicial <= filtro.CompetenciaFinal && e.CompetenciaFinal >= filtro.CompetenciaInicial
				&& (filtro.IncluirComplementares || e.TipoFolha != TipoFolha.Complementar)
				&& (filtro.IdFuncionario == 0 || e.Eventos.Any(i => i.IdFuncionario == filtro.IdFuncionario))
				&& (filtro.IdEvento == 0 || e.Eventos.Any(i => i.IdEvento == filtro.IdEvento)))
				.Select(e => (EvtosProgramados)e.Clone()).ToArray();
		}

		/// <summary>Every item of every entry, each with its entry's fields.</summary>
		public EvtoProgramado[] BuscaEvtosProgramados()
		{
			List<EvtoProgramado> itens = new List<EvtoProgramado>();
			foreach (EvtosProgramados evtos in Empresa.EvtosProgramados)
			{
				foreach (EvtoProgramado item in evtos.Eventos)
				{
					EvtoProgramado copia = item.Copia();
					copia.CompetenciaInicial = evtos.CompetenciaInicial;
					copia.CompetenciaFinal = evtos.CompetenciaFinal;
					copia.TipoFolha = evtos.TipoFolha;
					copia.TipoTratamentoRedundancia = evtos.TipoTratamentoRedundancia;
					itens.Add(copia);
				}
			}
			return itens.ToArray();
		}

		/// <summary>A new entry gets the next id; a known one is replaced. The file is written at once.</summary>
		public void Grava(ref EvtosProgramados evtos)
		{
			EvtosProgramados gravado = (EvtosProgramados)evtos.Clone();
			if (gravado.Id == 0)
			{
				gravado.Id = Empresa.EvtosProgramados.Count == 0 ? 1 : Empresa.EvtosProgramados.Max(e => e.Id) + 1;
				Empresa.EvtosProgramados.Add(gravado);
			}
			else
			{
				uint id = gravado.Id;
				Empresa.EvtosProgramados[Empresa.EvtosProgramados.FindIndex(e => e.Id == id)] = gravado;
			}
			Empresa.Salva();
			evtos = (EvtosProgramados)gravado.Clone();
		}

		/// <summary>Saves one imported item as an entry of its own.</summary>
		public void Grava(EvtoProgramado item)
		{
			EvtosProgramados evtos = new EvtosProgramados();
			evtos.CompetenciaInicial = item.CompetenciaInicial;
			evtos.CompetenciaFinal = item.CompetenciaFinal;
			evtos.TipoFolha = item.TipoFolha;
			evtos.TipoTratamentoRedundancia = item.TipoTratamentoRedundancia;
			evtos.IdUnicoFuncionario = item.IdFuncionario;
			evtos.IdUnicoEvento = item.IdEvento;
			evtos.Eventos.Add(item.Copia());
			Grava(ref evtos);
		}

		public void Exclui(uint id)
		{
			Empresa.EvtosProgramados.RemoveAll(e => e.Id == id);
			Empresa.Salva();
		}

		public PeriodoMovimentacaoBloqueio LePeriodoMovimentacaoBloqueio() { return Empresa.Periodo; }

		public PeriodosEmpresarial GetPeriodosEmpresarial()
		{
			PeriodosEmpresarial periodos = new PeriodosEmpresarial();
			if (Empresa.EvtosProgramados.Count > 0)
			{
				periodos.Primeira = Empresa.EvtosProgramados.Min(e => e.CompetenciaInicial);
				periodos.Ultima = Empresa.EvtosProgramados.Max(e => e.CompetenciaFinal);
			}
			return periodos;
		}

		/// <summary>The value types of the event's rule; an unknown event has none.</summary>
		public RegraDescricao LeDescricaoRegra(ushort idEvento)
		{
			RegraDescricao regra = new RegraDescricao();
			EventoSistema evento = Empresa.Eventos.FirstOrDefault(e => e.Id == idEvento);
			if (evento != null)
			{
				regra.TipoValorReferencia = evento.TipoValorReferencia;
				regra.TipoValorCalculado = evento.TipoValorCalculado;
			}
			return regra;
		}
	}
}
