/*
 * Runs the NFS-e clients of three cities against one local server started by a class fixture. The
 * fixture makes that server the process's default web proxy and accepts only its certificate, so
 * every client call is answered locally. Confere sends a batch of two RPS, then uses the returned
 * protocol to query the batch's status, the batch and one RPS. Each test uses its own batch number
 * because the server and its data are shared by all tests of the class.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using NFSeServidor;
using NFSeWebService.BA;
using NFSeWebService.RJ;
using NFSeWebService.SP;
using Xunit;

namespace Tests
{
	/// <summary>One stand-in of the cities' web services for the class, set as the process's web proxy.</summary>
	public class NFSeFixture : IDisposable
	{
		public readonly Servidor Servidor = new Servidor(0);

		public NFSeFixture()
		{
			// The address Start returns becomes the proxy for every WebRequest made afterwards in
			// the process.
			WebRequest.DefaultWebProxy = new WebProxy(Servidor.Start());
			// Any TLS certificate whose hash differs from the local server's is rejected.
			ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => c.GetCertHashString() == Servidor.Certificado.GetCertHashString();
			Salvador.cAmbiente = RioDeJaneiro.cAmbiente = Hortolandia.cAmbiente = 2;
		}

		public void Dispose()
		{
			Servidor.Stop();
		}
	}

	public class NFSeTests : IClassFixture<NFSeFixture>
	{
		const string Cab = "<cabecalho versao=\"3\"><versaoDados>3</versaoDados></cabecalho>";
		readonly X509Certificate2 cer;
		readonly Salvador ba = new Salvador();
		readonly RioDeJaneiro rj = new RioDeJaneiro();
		readonly Hortolandia sp = new Hortolandia();

		public NFSeTests(NFSeFixture f)
		{
			cer = f.Servidor.Certificado;
		}

		/// <summary>
		/// Batch n holds RPS n*10+1 and n*10+2; for n = 3 these are 31 and 32, with service values
		/// 31.50 and 32.50.
		/// </summary>
		static string Lote(int n) => $"<EnviarLoteRpsEnvio><LoteRps><NumeroLote>{n}</NumeroLote><ListaRps>{Rps(n * 10 + 1)}{Rps(n * 10 + 2)}</ListaRps></LoteRps></EnviarLoteRpsEnvio>";

		static string Rps(int n) => $"<Rps><InfRps><IdentificacaoRps><Numero>{n}</Numero><Serie>A</Serie><Tipo>1</Tipo></IdentificacaoRps><Servico><Valores><ValorServicos>{n}.50</ValorServicos></Valores></Servico></InfRps></Rps>";

		static string Envio(string raiz, string conteudo) => $"<{raiz}>{conteudo}</{raiz}>";

		/// <summary>
		/// Joins the values of every element with that name, in document order, with commas; an
		/// empty string when there are none.
		/// </summary>
		static string V(string xml, string nome) => string.Join(",", XElement.Parse(xml).Descendants(nome).Select(e => e.Value));

		static void Confere(int n, Func<string, string> envia, Func<string, string> situacao, Func<string, string> lote, Func<string, string> porRps)
		{
			var r = envia(Lote(n));
			Assert.Equal(n.ToString(), V(r, "NumeroLote"));
			var p = $"<Protocolo>{V(r, "Protocolo")}</Protocolo>";
			var s = situacao(Envio("ConsultarSituacaoLoteRpsEnvio", p));
			Assert.Equal(n + ",4", V(s, "NumeroLote") + "," + V(s, "Situacao"));
			Assert.Equal($"{n}1.50,{n}2.50", V(lote(Envio("ConsultarLoteRpsEnvio", p)), "ValorServicos"));
			// Looks up the batch's second RPS by number and series; the element's value
			// concatenates Numero, Serie and Tipo, so n = 2 gives "22A1".
			Assert.Equal($"{n}2A1", V(porRps(Envio("ConsultarNfseRpsEnvio", $"<IdentificacaoRps><Numero>{n}2</Numero><Serie>A</Serie></IdentificacaoRps>")), "IdentificacaoRps"));
		}

		[Fact]
		public void LoteDeSalvador()
		{
			// Salvador's calls also take the certificate and a timeout of 10000.
			Confere(1, x => ba.RecepcionarLoteRps(x, cer, 10000), x => ba.ConsultarSituacaoLoteRps(x, cer, 10000), x => ba.ConsultarLoteRps(x, cer, 10000), x => ba.ConsultarNfsePorRps(x, cer, 10000));
		}

		[Fact]
		public void LoteDeRioDeJaneiro()
		{
			Confere(2, rj.RecepcionarLoteRps, rj.ConsultarSituacaoLoteRps, rj.ConsultarLoteRps, rj.ConsultarNfsePorRps);
		}

		[Fact]
		public void LoteDeHortolandia()
		{
			Confere(3, sp.RecepcionarLoteRps, sp.ConsultarSituacaoLoteRps, sp.ConsultarLoteRps, sp.ConsultarNfsePorRps);
		}

		[Fact]
		public void HortolandiaV3LeDadosNoSegundoArgumento()
		{
			Confere(4, x => sp.RecepcionarLoteRpsV3(Cab, x), x => sp.ConsultarSituacaoLoteRpsV3(Cab, x), x => sp.ConsultarLoteRpsV3(Cab, x), x => sp.ConsultarNfsePorRpsV3(Cab, x));
			// With header and data swapped, the server reads the header as data and returns no
			// protocol.
			Assert.Equal("", V(sp.RecepcionarLoteRpsV3(Lote(5), Cab), "Protocolo"));
		}

		[Fact]
		public void ProtocoloDesconhecidoDaErro()
		{
			var r = rj.ConsultarLoteRps(Envio("ConsultarLoteRpsEnvio", "<Protocolo>999</Protocolo>"));
			// An unknown protocol is answered with an error whose code starts with E.
			Assert.StartsWith("E", V(r, "Codigo"));
			Assert.Contains("Protocolo", V(r, "Mensagem"));
		}

		[Fact]
		public void CancelaNfse()
		{
			var n = V(rj.RecepcionarLoteRps(Lote(6)), "Protocolo");
			var nfse = V(rj.ConsultarLoteRps(Envio("ConsultarLoteRpsEnvio", $"<Protocolo>{n}</Protocolo>")), "Numero").Split(',')[0];
			var id = $"<IdentificacaoNfse><Numero>{nfse}</Numero></IdentificacaoNfse>";
			Assert.Equal(nfse, V(rj.CancelarNfse(Envio("CancelarNfseEnvio", id)), "NumeroNfse"));
			// Querying through the Salvador client sees the cancellation made through the Rio
			// client, since both reach the same server.
			Assert.Equal("2", V(ba.ConsultarSituacaoNfse(Envio("ConsultarSituacaoNfseEnvio", id), cer, 10000), "Situacao"));
			Assert.Single(XElement.Parse(rj.ConsultarNfse(Envio("ConsultarNfseEnvio", $"<NumeroNfse>{nfse}</NumeroNfse>"))).Descendants("NfseCancelamento"));
			// Cancelling an already cancelled NFS-e returns an error code.
			Assert.NotEqual("", V(rj.CancelarNfse(Envio("CancelarNfseEnvio", id)), "Codigo"));
		}
	}
}
