/*
 * Member-less GenericException subtype; passes error, solution and HRESULT straight to the base.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class ControleException : GenericException
	{
		public ControleException(string sErro, string sSolution, int hrRetorno) : base(sErro, sSolution, hrRetorno)
		{
		}
	}
}
