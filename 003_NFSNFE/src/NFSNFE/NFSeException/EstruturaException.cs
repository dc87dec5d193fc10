/*
 * GenericException subtype with no added behaviour; forwards all three arguments unchanged.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class EstruturaException : GenericException
	{
		public EstruturaException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
