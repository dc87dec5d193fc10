/*
 * Subclass of GenericException with no members; forwards error, solution and HRESULT unchanged.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class AssinaturaDigitalException : GenericException
	{
		public AssinaturaDigitalException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
