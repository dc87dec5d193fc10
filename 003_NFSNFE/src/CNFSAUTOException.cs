/*
 * Exception that carries a caller-supplied HRESULT, read back through GetHRESULT; Dispose only
 * suppresses finalization.
 */
using System;

internal class CNFSAUTOException : Exception, IDisposable
{
	public CNFSAUTOException(string descricao, int hr) : base(descricao)
	{
		HResult = hr;
	}

	public int GetHRESULT()
	{
		return HResult;
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
