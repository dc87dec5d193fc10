/*
 * Loads, lists, saves and deletes EvtosProgramados records for a record editor. It keeps one list
 * that DataSource exposes and that Busca, the save and delete handlers and LimpaLista all change.
 * Business objects are created lazily against the current company. Lookup caches for branches,
 * events, cost centres, employees and hours per day are built on first use. Opening another
 * company clears every cache and repoints business objects already created. Saving and deleting
 * run in two stages through the base class events: the Grava/Exclui handlers write to the store
 * first, and the Gravados/Excluidos handlers then patch the in-memory list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using ELDETEC;
using ELDETEC.Radar;
using ELDETEC.Radar.Biz;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;
using ELDETEC.Radar.Windows;
using ELDETEC.Windows.Forms;

namespace FPEvProg
{
	/// <summary>
	/// Summary description for EvtosProgramadosRegistroEditor.
	/// </summary>
	[RegistroType (typeof (EvtosProgramados))]
	public class EvtosProgramadosRegistroEditor : RadarRegistroEditor
	{
		private bool lancarHorasCentesimais = false;
		private EvtosProgramadosFiltro filtro;
		/// <summary>
		/// Backing store for the displayed records; every access wraps it with
		/// ArrayList.Synchronized, so all callers share this one underlying list.
		/// </summary>
		private ArrayList list;
		private EvtosProgramadosBiz evtosProgsBiz = null;
		private EventoBiz eventoBiz = null;
		private RegraBiz regraBiz = null;
		private FilialFolhaBiz filialFolhaBiz = null;
		private FuncionarioFolhaBiz funcionarioFolhaBiz = null;
		private CentroCustoBiz centroCustoBiz = null;
		/// <summary>
		/// Both branch maps are keyed by branch Id and built from FilialFolhaBiz.Busca(true) on
		/// first read.
		/// </summary>
		private Dictionary<ushort, bool> filialConsiderarMesmaSemanaPerdaDSR = null;
		private Dictionary<ushort, bool> filialConsideraRefEmDias = null;
		private Dictionary<uint, FuncionarioSimplificado> cacheFuncs = null;
		private Dictionary<ushort, EventoSistema> cacheEventos = null;
		private Dictionary<ushort, CentroCusto> cacheCentrosCustos = null;
		/// <summary>
		/// Two-level memo of hours per day, keyed by employee Id and then by start date, filled one
		/// entry at a time by GetHorasDia.
		/// </summary>
		private Dictionary<uint, Dictionary<DateTime, decimal>> horasDiaFunc = null;

		public bool LancarHorasCentesimais
		{
			get {return lancarHorasCentesimais;}
			set {lancarHorasCentesimais = value;}
		}

		/// <summary>
		/// Like the other Biz properties, this is built on first access for
		/// RadarInstance.EmpresaAtual; OnAbriuEmpresa later updates its Empresa instead of
		/// recreating it.
		/// </summary>
		public EvtosProgramadosBiz EvtosProgramadosBiz
		{
			get
			{
				if (evtosProgsBiz == null)
					evtosProgsBiz = new EvtosProgramadosBiz(RadarInstance.EmpresaAtual);
				return evtosProgsBiz;
			}
		}

		public EventoBiz EventoBiz
		{
			get
			{
				if (eventoBiz == null)
					eventoBiz = new EventoBiz(RadarInstance.EmpresaAtual);
				return eventoBiz;
			}
		}

		public RegraBiz RegraBiz
		{
			get
			{
				if (regraBiz == null)
					regraBiz = new RegraBiz(RadarInstance.EmpresaAtual);
				return regraBiz;
			}
		}

		public FilialFolhaBiz FilialFolhaBiz
		{
			get
			{
				if (filialFolhaBiz == null)
					filialFolhaBiz = new FilialFolhaBiz(RadarInstance.EmpresaAtual);
				return filialFolhaBiz;
			}
		}

		public FuncionarioFolhaBiz FuncionarioFolhaBiz
		{
			get
			{
				if (funcionarioFolhaBiz == null)
					funcionarioFolhaBiz = new FuncionarioFolhaBiz(RadarInstance.EmpresaAtual);
				return funcionarioFolhaBiz;
			}
		}

		public CentroCustoBiz CentroCustoBiz
		{
			get
			{
				if (centroCustoBiz == null)
					centroCustoBiz = new CentroCustoBiz(RadarInstance.EmpresaAtual);
				return centroCustoBiz;
			}
		}

		public override object DataSource
		{
			// Each read returns a new synchronized wrapper over the same list, so a bound consumer
			// sees what Busca and the save and delete handlers change.
			get { return ArrayList.Synchronized(list); }
		}

		/// <summary>
		/// Stays null when no branch is returned, so callers must check for null.
		/// </summary>
		private Dictionary<ushort, bool> FilialConsiderarMesmaSemanaPerdaDSR
		{
			get
			{
				// Reset on company change, with FilialConsideraRefEmDias and the lookup caches.
				if (filialConsiderarMesmaSemanaPerdaDSR == null)
				{
					FilialFolha[] filiais = FilialFolhaBiz.Busca(true);
					// When no branches come back the field is left null, so the next read queries
					// again.
					if (filiais != null && filiais.Length > 0)
					{
						filialConsiderarMesmaSemanaPerdaDSR = new Dictionary<ushort,bool>();
						foreach (FilialFolha filial in filiais)
						{
							filialConsiderarMesmaSemanaPerdaDSR.Add(filial.Id, filial.ConsiderarMesmaSemanaPerdaDSR);
						}
					}
				}
				return filialConsiderarMesmaSemanaPerdaDSR;
			}
		}

		public Dictionary<ushort, bool> FilialConsideraRefEmDias
		{
			get
			{
				if (filialConsideraRefEmDias == null)
				{
					// Here the map is created before the query, so an empty result leaves an
					// empty, non-null map that is not queried again.
					filialConsideraRefEmDias = new Dictionary<ushort,bool>();
					FilialFolha[] filiais = FilialFolhaBiz.Busca(true);
					if (filiais != null && filiais.Length > 0)
					{
						foreach (FilialFolha filial in filiais)
						{
							filialConsideraRefEmDias.Add(filial.Id, filial.ConsiderarReferenciaEmDias);
						}
					}
				}
				return filialConsideraRefEmDias;
			}
		}

		/// <summary>
		/// The first call loads every event with an empty EventoFiltro; later calls are dictionary
		/// lookups, and an unknown Id returns null. Dictionary.Add throws if the query returns the
		/// same Id twice.
		/// </summary>
		public EventoSistema LeEvento(ushort idEvento)
		{
			if (cacheEventos == null)
			{
				cacheEventos = new Dictionary<ushort,EventoSistema>();
				EventoFiltro eventoFiltro = new EventoFiltro();
				EventoSistema[] eventos = EventoBiz.Busca(eventoFiltro);
				foreach (EventoSistema evento in eventos)
				{
					cacheEventos.Add(evento.Id, evento);
				}
			}
			if (cacheEventos.ContainsKey(idEvento))
			{
				return cacheEventos[idEvento];
			}
			return null;
		}

		/// <summary>
		/// Same load-once pattern as LeEvento, over all cost centres.
		/// </summary>
		public CentroCusto LeCentroCustos(ushort idCentroCustos)
		{
			if (cacheCentrosCustos == null)
			{
				cacheCentrosCustos = new Dictionary<ushort, CentroCusto>();
				CentroCusto[] centros = CentroCustoBiz.Busca();
				foreach (CentroCusto centro in centros)
				{
					cacheCentrosCustos.Add(centro.Id, centro);
				}
			}
			if (cacheCentrosCustos.ContainsKey(idCentroCustos))
			{
				return cacheCentrosCustos[idCentroCustos];
			}
			return null;
		}

		/// <summary>
		/// Same load-once pattern, over the simplified employee list.
		/// </summary>
		public FuncionarioSimplificado LeFuncionario(uint idFuncionario)
		{
			if (cacheFuncs == null)
			{
				cacheFuncs = new Dictionary<uint, FuncionarioSimplificado>();
				FuncionarioSimplificado[] funcs = FuncionarioFolhaBiz.BuscaSimplificado();
				foreach (FuncionarioSimplificado func in funcs)
				{
					cacheFuncs.Add(func.Id, func);
				}
			}
			if (cacheFuncs.ContainsKey(idFuncionario))
			{
				return cacheFuncs[idFuncionario];
			}
			return null;
		}

		/// <summary>
		/// Each employee and date pair is queried at most once until a company change clears the
		/// cache. idFilial only picks the DSR flag and is not part of the key, so a later call with
		/// the same employee and date but another branch gets the first cached value.
		/// </summary>
		public decimal GetHorasDia(uint idFuncionario, ushort idFilial, DateTime dataInicial)
		{
			if (horasDiaFunc == null)
			{
				horasDiaFunc = new Dictionary<uint, Dictionary<DateTime, decimal>>();
			}
			if (!horasDiaFunc.ContainsKey(idFuncionario))
			{
				horasDiaFunc.Add(idFuncionario, new Dictionary<DateTime, decimal>());
			}
			if (!horasDiaFunc[idFuncionario].ContainsKey(dataInicial))
			{
				// A branch missing from the map, or no map, falls back to false for the same-week DSR rule.
				horasDiaFunc[idFuncionario].Add(dataInicial, FuncionarioFolhaBiz.BuscaHorasDiaMensalista(idFuncionario, dataInicial, FilialConsiderarMesmaSemanaPerdaDSR != null && FilialConsiderarMesmaSemanaPerdaDSR.ContainsKey(idFilial) ? FilialConsiderarMesmaSemanaPerdaDSR[idFilial] : false));
			}
			return horasDiaFunc[idFuncionario][dataInicial];
		}

		public EvtosProgramadosRegistroEditor()
		{
			// In the designer, no list is created and no handlers are attached.
			if (!this.DesignMode)
			{
				list = new ArrayList();
				RadarInstance.AbriuEmpresa += new EmpresaEventHandler(OnAbriuEmpresa);
				GravaRegistros += new RegistroEventHandler(OnGravaRegistros);
				RegistrosGravados += new RegistroEventHandler(OnRegistrosGravados);
				ExcluiRegistros += new RegistroEventHandler(OnExcluiRegistros);
				RegistrosExcluidos += new RegistroEventHandler(OnRegistrosExcluidos);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing a freshly created delegate works because delegates with the same target
				// and method compare equal.
				RadarInstance.AbriuEmpresa -= new EmpresaEventHandler(OnAbriuEmpresa);
				GravaRegistros -= new RegistroEventHandler(OnGravaRegistros);
				RegistrosGravados -= new RegistroEventHandler(OnRegistrosGravados);
				ExcluiRegistros -= new RegistroEventHandler(OnExcluiRegistros);
				RegistrosExcluidos -= new RegistroEventHandler(OnRegistrosExcluidos);
			}

			base.Dispose (disposing);
			GC.Collect(GC.MaxGeneration);
		}

		private void OnAbriuEmpresa(object sender, ELDETEC.Radar.EmpresaEventArgs e)
		{
			// The caches are cleared on company change; business objects created so far are
			// repointed to the new company.
			filialConsiderarMesmaSemanaPerdaDSR = null;
			filialConsideraRefEmDias = null;
			cacheFuncs = null;
			cacheEventos = null;
			cacheCentrosCustos = null;
			horasDiaFunc = null;
			// Business objects that are still null are skipped; they will be created later from
			// RadarInstance.EmpresaAtual.
			if (evtosProgsBiz != null) evtosProgsBiz.Empresa = e.Empresa;
			if (eventoBiz != null) eventoBiz.Empresa = e.Empresa;
			if (regraBiz != null) regraBiz.Empresa = e.Empresa;
			if (filialFolhaBiz != null) filialFolhaBiz.Empresa = e.Empresa;
			if (funcionarioFolhaBiz != null) funcionarioFolhaBiz.Empresa = e.Empresa;
			if (centroCustoBiz != null) centroCustoBiz.Empresa = e.Empresa;
		}

		/// <summary>
		/// In these overloads, an id of zero means no filter, and Competencia.MinValue means use
		/// the blocking period's viewing window.
		/// </summary>
		public void Busca()
		{
			Busca(0, 0, Competencia.MinValue, Competencia.MinValue);
		}

		public void Busca(uint idFuncionario)
		{
			Busca(idFuncionario, 0, Competencia.MinValue, Competencia.MinValue);
		}

		public void Busca(ushort idEvento)
		{
			Busca(0, idEvento, Competencia.MinValue, Competencia.MinValue);
		}

		public void Busca (Competencia competencia)
		{
			Busca(0, 0, competencia, competencia);
		}

		public void Busca (Competencia competenciaInicial, Competencia competenciaFinal)
		{
			Busca(0, 0, competenciaInicial, competenciaFinal);
		}

		/// <summary>
		/// Each call builds a new filter and ids of zero leave their filter fields unset. When
		/// competenciaInicial is MinValue, both ends come from InicioVisualizacao and
		/// TerminoVisualizacao, and competenciaFinal is ignored. For example, Busca(5u) filters on
		/// employee 5 over that viewing window.
		/// </summary>
		public void Busca(uint idFuncionario, ushort idEvento, Competencia competenciaInicial, Competencia competenciaFinal)
		{
			filtro = new EvtosProgramadosFiltro();
			if (idFuncionario > 0)
				filtro.IdFuncionario = idFuncionario;
			if (idEvento > 0)
				filtro.IdEvento = idEvento;
			if (competenciaInicial == Competencia.MinValue)
			{
				PeriodoMovimentacaoBloqueio periodo = EventoBiz.LePeriodoMovimentacaoBloqueio();
				filtro.CompetenciaInicial = new Competencia(periodo.InicioVisualizacao);
				filtro.CompetenciaFinal = new Competencia(periodo.TerminoVisualizacao);
			}
			else
			{
				filtro.CompetenciaInicial = competenciaInicial;
				filtro.CompetenciaFinal = competenciaFinal;
			}
			filtro.IncluirComplementares = true;
                          
			EvtosProgramados [] evtos = EvtosProgramadosBiz.Busca(filtro);
			// Array.Sort uses the records' own comparison.
			Array.Sort(evtos);

			ArrayList lista = ArrayList.Synchronized(list);
			// Clearing before adding replaces the previous results rather than appending to them.
			lista.Clear();
			lista.AddRange(evtos);
		}

		public void LimpaLista()
		{
			ArrayList.Synchronized(list).Clear();
		}

		/// <summary>
		/// editados and iniciais are used as parallel arrays: the record at index i is paired with
		/// the initial at i. Grava takes the record by ref, so the saved instance it returns is the
		/// one kept. The event's collection is then refilled, so OnRegistrosGravados receives the
		/// saved versions.
		/// </summary>
		private void OnGravaRegistros (object sender, RegistroEventArgs e)
		{
			RegistroCollection registros = new RegistroCollection();
			object [] editados = e.Registros.GetEditados();
			object [] iniciais = e.Registros.GetIniciais();
			for (int i = 0; i < editados.Length; i++)
			{
				EvtosProgramados evtos = (EvtosProgramados) editados[i];
				EvtosProgramadosBiz.Grava(ref evtos);
				registros.Add(new Registro(iniciais[i], evtos));
			}
			e.Registros.Clear();
			e.Registros.AddRange(registros);
		}

		/// <summary>
		/// Deletes by the initial version's Id and leaves the list alone; OnRegistrosExcluidos
		/// removes the entries afterwards.
		/// </summary>
		private void OnExcluiRegistros(object sender, RegistroEventArgs e)
		{
			foreach (EvtosProgramados ins in e.Registros.GetIniciais())
			{
				EvtosProgramadosBiz.Exclui(ins.Id);
			}
		}

		private void OnRegistrosExcluidos(object sender, RegistroEventArgs e)
		{
			ArrayList lista = ArrayList.Synchronized(list);
			foreach (Registro reg in e.Registros)
			{
				EvtosProgramados evt = (EvtosProgramados) reg.Inicial;
				// IndexOf finds the first entry equal to the initial record, and records with no
				// match are skipped.
				int index = lista.IndexOf(evt);
				if (index != -1)
					lista.RemoveAt(index);
			}
		}

		/// <summary>
		/// Only the first selected record is checked. If its start month is at or before
		/// BloquearAte (say lock month M and a record starting at M), it is refused with a warning.
		/// Otherwise the user must confirm, and the &amp;&amp; short-circuit means base.Exclui runs
		/// only on Yes.
		/// </summary>
		public override bool Exclui()
		{
			PeriodoMovimentacaoBloqueio periodo = EvtosProgramadosBiz.LePeriodoMovimentacaoBloqueio();

			EvtosProgramados evtoProg = base.Selecionados[0].Editado as EvtosProgramados;

			string mensagem;
			if (evtoProg.CompetenciaInicial.ParaMesAno() <= periodo.BloquearAte)
			{
				mensagem = string.Format("Não é permitido excluir eventos programados com competência inicial menor ou igual ao mês/ano de bloqueio de lançamentos definido nas propriedades gerais ({0}).", periodo.BloquearAte.ToString());
				MessageBox.Show(mensagem, "Radar Folha", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}

			DialogResult resultado = MessageBox.Show("Tem certeza que deseja excluir este evento programado?", "Radar Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			return resultado.Equals(DialogResult.Yes) && base.Exclui ();
		}

		private void OnRegistrosGravados(object sender, RegistroEventArgs e)
		{
			ArrayList lista = ArrayList.Synchronized(list);
			foreach (Registro reg in e.Registros)
			{
				EvtosProgramados insIni = (EvtosProgramados)reg.Inicial;
				// An initial Id of 0 marks a new record; it is appended and counted as an
				// inclusion.
				bool inclusao = insIni.Id == 0;
				if (inclusao)
				{
					RadarDataFormRegistroEditor.IncrementaQtdInclusoes();
					lista.Add(reg.Editado);
				}
				else
				{
					RadarDataFormRegistroEditor.IncrementaQtdAlteracoes();
					// An existing record replaces its initial in place. It is counted as an
					// alteration even when no matching entry is found.
					int i = lista.IndexOf(reg.Inicial);
					if (i != -1)
					{
						lista[i] = reg.Editado;
					}
				}
			}
		}
	}

	public enum TipoLanctoEvtosProgs
	{
		Emp_x_Evtos,
		Evto_x_Emps,
		Coletivos
	}

}
