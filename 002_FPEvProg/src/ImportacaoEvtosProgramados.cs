/*
 * Imports scheduled events through reflection-based field mapping. It remembers the event field
 * (code 62) so that fields 63 and 64, which the error message calls the reference and calculated
 * values, can be read as hours when the event's rule says so. The event field must therefore come
 * before them in the layout.
 */
using System;

using ELDETEC.Importacao;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Importacao;

namespace FPEvProg
{
	/// <summary>
	/// ImportacaoEvtosProgramados.
	/// </summary>
	public class ImportacaoEvtosProgramados : RadarImportacaoReflection
	{
		/// <summary>
		/// Kept across rows; it is zero only until the first code-62 value has been set.
		/// </summary>
		private ushort idEvento;
		private EvtosProgramadosBiz biz;

		public ImportacaoEvtosProgramados(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz)
		{
			biz = new EvtosProgramadosBiz(ELDETEC.Radar.RadarInstance.EmpresaAtual);
		}

		protected override void SetValorReflection(object objeto, CampoDisponivelReflection campo, object valor)
		{
			if (campo.Codigo == 62)
			{
				idEvento = Convert.ToUInt16(valor);
			}

			if (campo.Codigo == 63 || campo.Codigo == 64)
			{
				// Hora values are turned into decimal TotalHoras before the base class assigns the
				// property.
				if (valor is ELDETEC.Hora)
				{
					valor = (decimal)((ELDETEC.Hora)valor).TotalHoras;
				}
			}

			base.SetValorReflection (objeto, campo, valor);
		}

		/// <summary>
		/// For 63 and 64, returning Hora makes the raw value arrive as hours whenever the rule's
		/// value type is Horas. SetValorReflection then converts it to decimal. Every other case
		/// falls through to the base type.
		/// </summary>
		protected override Type GetCampoType(object objeto, CampoDisponivelReflection campo)
		{
			switch (campo.Codigo)
			{
				case 63:
					if (idEvento == 0)
						throw new ImportacaoException ("O campo Evento deve estar antes dos campos Valor Referência e Valor Calculado");
					EvtoProgramado evtoProg = objeto as EvtoProgramado;
					RegraDescricao regraDesc = biz.LeDescricaoRegra(evtoProg.IdEvento);
					if (regraDesc.TipoValorReferencia == TipoValorRegra.Horas)
						return typeof(ELDETEC.Hora);
					break;
				case 64:
					if (idEvento == 0)
						throw new ImportacaoException ("O campo Evento deve estar antes dos campos Valor Referência e Valor Calculado");
					evtoProg = objeto as EvtoProgramado;
					regraDesc = biz.LeDescricaoRegra(evtoProg.IdEvento);
					if (regraDesc.TipoValorCalculado == TipoValorRegra.Horas)
						return typeof(ELDETEC.Hora);
					break;
			}
			return base.GetCampoType (objeto, campo);
		}
	}
}
