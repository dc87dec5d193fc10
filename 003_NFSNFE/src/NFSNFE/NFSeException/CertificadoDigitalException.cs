/*
 * Adds nothing to GenericException; error, solution and HRESULT are passed through as given.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class CertificadoDigitalException : GenericException
	{
		public CertificadoDigitalException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
