/*
 * Member-less GenericException subtype; error, solution and HRESULT are forwarded as given.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class StatusException : GenericException
	{
		public StatusException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
