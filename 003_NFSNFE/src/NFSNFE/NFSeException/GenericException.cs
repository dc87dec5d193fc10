/*
 * Builds the message as error, a newline, then solution, and keeps the HRESULT.
 */
using NFSNFE.NFSeException;

namespace NFSNFE.NFSeException
{
	internal class GenericException : CNFSAUTOException
	{
		public GenericException(string sErro, string sSolution, int hrRetorno) : base(sErro + "\n" + sSolution, hrRetorno)
		{
		}
	}
}
