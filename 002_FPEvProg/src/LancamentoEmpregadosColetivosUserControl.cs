using System.Collections.Generic;
using System.Linq;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;
using ELDETEC.Radar.Windows;

namespace FPEvProg
{
	/// <summary>
	/// Eventos Programados Coletivos: a list of events with their values, for every employee picked
	/// on the Seleção tab.
	/// </summary>
	public class LancamentoEmpregadosColetivosUserControl : LancamentoEvtosProgramadosUserControl
	{
		public LancamentoEmpregadosColetivosUserControl() : base(true)
		{
			cabecalhoComboBox.Visible = false;
			cabecalhoLabel.Text = "Empregados: os selecionados na aba Seleção";
		}

		public SelecaoFuncionariosControl SelecaoFuncionariosControl { get; set; }

		protected override void AdicionaValidators()
		{
			Valida(itemComboBox, "Selecione os empregados na aba Seleção.", () => SelecaoFuncionariosControl.Funcionarios.Length > 0);
		}

		/// <summary>The record's employees are checked on the Seleção tab; each event is listed once.</summary>
		protected override IEnumerable<EvtoProgramado> Mostra(EvtosProgramados evtos)
		{
			SelecaoFuncionariosControl.Funcionarios = evtos.Eventos.Select(i => new FuncionarioSimplificado { Id = i.IdFuncionario }).ToArray();
			outros.AddRange(evtos.Eventos);
			return evtos.Eventos.GroupBy(i => i.IdEvento).Select(g => g.First());
		}

		/// <summary>A line the user did not retype keeps each employee's own values for its event.</summary>
		protected override List<EvtoProgramado> Recupera()
		{
			return SelecaoFuncionariosControl.Funcionarios.SelectMany(f => itens.Select(i => Valores(f.Id, i)).Select(i => new EvtoProgramado
			{
				IdFuncionario = f.Id,
				IdEvento = i.IdEvento,
				ValorReferencia = i.ValorReferencia,
				ValorCalculo = i.ValorCalculo
			})).ToList();
		}

		private EvtoProgramado Valores(uint idFuncionario, EvtoProgramado item)
		{
			return (outros.Contains(item) ? outros.Find(o => o.IdFuncionario == idFuncionario && o.IdEvento == item.IdEvento) : null) ?? item;
		}
	}
}
