/*
 * GenericException subtype with no added members; forwards its three arguments unchanged.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class ValidacaoXmlException : GenericException
	{
		public ValidacaoXmlException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
