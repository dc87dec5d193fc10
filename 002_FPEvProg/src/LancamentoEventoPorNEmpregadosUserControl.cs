/*
 * Per-event entry mode, the mirror of the per-employee one: the header holds one event and the
 * list holds employees with their values. Items of other events travel untouched in outros.
 */
using System.Collections.Generic;
using System.Linq;
using ELDETEC.Radar.Folha.Objetos;

namespace FPEvProg
{
	/// <summary>Eventos Programados por Evento: one event and a list of employees with their values.</summary>
	public class LancamentoEventoPorNEmpregadosUserControl : LancamentoEvtosProgramadosUserControl
	{
		public LancamentoEventoPorNEmpregadosUserControl() : base(false) { }

		protected override void AdicionaValidators()
		{
			Valida(cabecalhoComboBox, "Selecione o evento.", () => cabecalhoComboBox.SelectedItem != null);
		}

		protected override IEnumerable<EvtoProgramado> Mostra(EvtosProgramados evtos)
		{
			// The first item decides the event. A record with no items gives 0.
			ushort idEvento = evtos.Eventos.Select(i => i.IdEvento).FirstOrDefault();
			Seleciona<EventoSistema>(cabecalhoComboBox, e => e.Id == idEvento);
			outros.AddRange(evtos.Eventos.Where(i => i.IdEvento != idEvento));
			return evtos.Eventos.Where(i => i.IdEvento == idEvento);
		}

		protected override List<EvtoProgramado> Recupera()
		{
			// The validator above ensures an event is picked. Without one, reading Id on the null
			// cast throws.
			ushort idEvento = ((EventoSistema)cabecalhoComboBox.SelectedItem).Id;
			// Every list item is stamped with the picked event, so changing the header moves all
			// of them to it.
			itens.ForEach(i => i.IdEvento = idEvento);
			return itens.Concat(outros).ToList();
		}
	}
}
