// Example of the NFSNFE library: for Salvador, Rio de Janeiro and Hortolândia (homologation, cAmbiente = 2)
// it sends a lote of two RPS, then asks for the lote's situation, the lote and the NFS-e of its first RPS.
// Usage: Exemplo.exe PROXY, e.g. http://127.0.0.1:8443, the address of stubs/NFSeServidor (the stand-in
// for the cities' web services). The XML is left unsigned: the stand-in does not check signatures.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using NFSeWebService.BA;
using NFSeWebService.RJ;
using NFSeWebService.SP;

namespace Exemplo
{
	static class Programa
	{
		static readonly XNamespace ns = "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd";

		static void Main(string[] args)
		{
			WebRequest.DefaultWebProxy = new WebProxy(args[0]);
			// The caller chooses the servers it trusts: here also the stand-in with its test certificate.
			ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => e == SslPolicyErrors.None || c.Subject == "CN=NFSeServidor";
			Salvador.cAmbiente = RioDeJaneiro.cAmbiente = Hortolandia.cAmbiente = 2;
			// Salvador's calls carry the company's certificate (an A1 PFX) and a time-out in milliseconds.
			var cer = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "teste.pfx"), "teste");
			var ba = new Salvador();
			Cidade("Salvador", 1, x => ba.RecepcionarLoteRps(x, cer, 30000), x => ba.ConsultarSituacaoLoteRps(x, cer, 30000), x => ba.ConsultarLoteRps(x, cer, 30000), x => ba.ConsultarNfsePorRps(x, cer, 30000));
			var rj = new RioDeJaneiro();
			Cidade("Rio de Janeiro", 2, rj.RecepcionarLoteRps, rj.ConsultarSituacaoLoteRps, rj.ConsultarLoteRps, rj.ConsultarNfsePorRps);
			// Hortolândia's V3 operations take the header (cabecalho) first, then the data.
			var sp = new Hortolandia();
			var cab = "<cabecalho versao=\"3\"><versaoDados>3</versaoDados></cabecalho>";
			Cidade("Hortolândia", 3, x => sp.RecepcionarLoteRpsV3(cab, x), x => sp.ConsultarSituacaoLoteRpsV3(cab, x), x => sp.ConsultarLoteRpsV3(cab, x), x => sp.ConsultarNfsePorRpsV3(cab, x));
		}

		static void Cidade(string nome, int lote, Func<string, string> envia, Func<string, string> situacao, Func<string, string> consultaLote, Func<string, string> porRps)
		{
			Console.WriteLine("== " + nome);
			var resposta = envia(Xml("EnviarLoteRpsEnvio", new XElement(ns + "LoteRps", new XElement(ns + "NumeroLote", lote), Prestador(), new XElement(ns + "QuantidadeRps", 2),
				new XElement(ns + "ListaRps", Rps(lote * 10 + 1, "150.00"), Rps(lote * 10 + 2, "80.50")))));
			Console.WriteLine("Lote enviado: " + resposta);
			var protocolo = new XElement(ns + "Protocolo", XElement.Parse(resposta).Descendants().FirstOrDefault(e => e.Name.LocalName == "Protocolo")?.Value);
			Console.WriteLine("Situação: " + situacao(Xml("ConsultarSituacaoLoteRpsEnvio", Prestador(), protocolo)));
			Console.WriteLine("Lote: " + consultaLote(Xml("ConsultarLoteRpsEnvio", Prestador(), protocolo)));
			Console.WriteLine("Por RPS: " + porRps(Xml("ConsultarNfseRpsEnvio", Id(lote * 10 + 1), Prestador())));
		}

		static XElement Rps(int numero, string valor)
		{
			return new XElement(ns + "Rps", new XElement(ns + "InfRps", Id(numero), new XElement(ns + "DataEmissao", DateTime.Now.ToString("s")),
				new XElement(ns + "Servico", new XElement(ns + "Valores", new XElement(ns + "ValorServicos", valor)), new XElement(ns + "Discriminacao", "Consultoria")), Prestador()));
		}

		static XElement Id(int numero)
		{
			return new XElement(ns + "IdentificacaoRps", new XElement(ns + "Numero", numero), new XElement(ns + "Serie", "A"), new XElement(ns + "Tipo", 1));
		}

		static XElement Prestador()
		{
			return new XElement(ns + "Prestador", new XElement(ns + "Cnpj", "11222333000181"), new XElement(ns + "InscricaoMunicipal", "12345"));
		}

		static string Xml(string raiz, params object[] conteudo)
		{
			return new XElement(ns + raiz, conteudo).ToString(SaveOptions.DisableFormatting);
		}
	}
}
