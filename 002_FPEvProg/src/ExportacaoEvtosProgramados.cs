/*
 * Exports programmed events through reflection, overriding the value lookup for two field codes.
 * For those fields it reads the event's rule description through a business object built for the
 * current company at construction, and renders the value as hour text when the rule marks it as
 * hours. Any other field, or a rule of another type, falls through to the base reflection lookup.
 */
using ELDETEC.Importacao;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar;

namespace FPEvProg
{
    public class ExportacaoEvtosProgramados : ExportacaoReflection
    {
        /// <summary>
        /// Field codes that get hour formatting; every other code goes straight to the base lookup.
        /// </summary>
        private const int CAMPO_VALOR_REFERENCIA = 63;
        private const int CAMPO_VALOR_CALCULO = 64;

        private EvtosProgramadosBiz biz;

        public ExportacaoEvtosProgramados(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
            : base(camposDisponiveis, tipoObjeto, tipoBiz)
        {
            biz = new EvtosProgramadosBiz(RadarInstance.EmpresaAtual);
        }

        protected override object GetValorReflection(object objeto, CampoDisponivelReflection campo)
        {
            if (campo.Codigo == CAMPO_VALOR_REFERENCIA)
            {
                EvtoProgramado evtProg = objeto as EvtoProgramado;
                // The rule is read again for each exported value of these fields, with no caching
                // here.
                RegraDescricao regra = this.biz.LeDescricaoRegra(evtProg.IdEvento);
                if (regra.TipoValorReferencia == TipoValorRegra.Horas)
                {
                    // Only hour-typed rules are converted; other types drop through to the base
                    // lookup below.
                    ELDETEC.Hora hora = ELDETEC.Conversao.ParaHora(evtProg.ValorReferencia);
                    return hora.ToString();
                }
            }
            else if (campo.Codigo == CAMPO_VALOR_CALCULO)
            {
                EvtoProgramado evtProg = objeto as EvtoProgramado;
                RegraDescricao regra = this.biz.LeDescricaoRegra(evtProg.IdEvento);
                if (regra.TipoValorCalculado == TipoValorRegra.Horas)
                {
                    return ELDETEC.Conversao.ParaHora(evtProg.ValorCalculo).ToString();
                }
            }

            return base.GetValorReflection(objeto, campo);
        }
    }
}
