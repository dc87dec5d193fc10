/*
 * Checks that a validation exception joins error and solution with a newline and keeps its code.
 */
using NFSNFE.NFSeException;
using Xunit;

namespace Tests
{
	public class ErrosTests
	{
		[Fact]
		public void CategoriaJuntaErroESolucaoEGuardaOCodigo()
		{
			GenericException erro = new ValidacaoXmlException("X", "Y", -2147467259);
			Assert.Equal("X\nY", erro.Message);
			Assert.Equal(-2147467259, erro.GetHRESULT());
		}
	}
}
