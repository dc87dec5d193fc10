/*
 * Per-employee entry mode: the header combo holds one employee and the list holds that employee's
 * events. Mostra splits the record by the employee, and Recupera rebuilds it from the list plus
 * the items set aside.
 */
using System.Collections.Generic;
using System.Linq;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;

namespace FPEvProg
{
	/// <summary>Eventos Programados por Empregado: one employee and a list of events with their values.</summary>
	public class LancamentoEmpregadoPorNEventosUserControl : LancamentoEvtosProgramadosUserControl
	{
		public LancamentoEmpregadoPorNEventosUserControl() : base(true) { }

		protected override void AdicionaValidators()
		{
			Valida(cabecalhoComboBox, "Selecione o empregado.", () => cabecalhoComboBox.SelectedItem != null);
		}

		protected override IEnumerable<EvtoProgramado> Mostra(EvtosProgramados evtos)
		{
			// The first item decides the employee. A record with no items gives 0.
			uint idFuncionario = evtos.Eventos.Select(i => i.IdFuncionario).FirstOrDefault();
			Seleciona<FuncionarioSimplificado>(cabecalhoComboBox, f => f.Id == idFuncionario);
			// Items of any other employee go to outros, so Recupera writes them back unchanged.
			outros.AddRange(evtos.Eventos.Where(i => i.IdFuncionario != idFuncionario));
			return evtos.Eventos.Where(i => i.IdFuncionario == idFuncionario);
		}

		protected override List<EvtoProgramado> Recupera()
		{
			// This relies on the validator added in AdicionaValidators. With no employee picked,
			// the cast gives null and reading Id throws.
			uint idFuncionario = ((FuncionarioSimplificado)cabecalhoComboBox.SelectedItem).Id;
			itens.ForEach(i => i.IdFuncionario = idFuncionario);
			return itens.Concat(outros).ToList();
		}
	}
}
