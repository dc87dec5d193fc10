// Stands in for the NFS-e web services of Salvador, Rio de Janeiro and Hortolândia. It listens on 127.0.0.1
// as the callers' web proxy: a CONNECT is answered, then TLS is ended here with the test certificate
// teste.pfx (password "teste"); a plain http POST is answered too. Run: NFSeServidor.exe PORT
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace NFSeServidor
{
	public class Servidor
	{
		static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
		readonly TcpListener ouvinte;
		readonly Notas notas = new Notas();

		public X509Certificate2 Certificado { get; }

		public Servidor(int porta)
		{
			ouvinte = new TcpListener(IPAddress.Loopback, porta);
			using (var s = new MemoryStream())
			{
				typeof(Servidor).Assembly.GetManifestResourceStream("teste.pfx").CopyTo(s);
				Certificado = new X509Certificate2(s.ToArray(), "teste");
			}
		}

		static void Main(string[] args)
		{
			Console.WriteLine(new Servidor(int.Parse(args[0])).Start());
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>Starts listening and returns the address to use as the web proxy.</summary>
		public string Start()
		{
			ouvinte.Start();
			new Thread(() =>
			{
				try
				{
					for (;;)
					{
						var c = ouvinte.AcceptTcpClient();
						ThreadPool.QueueUserWorkItem(_ => Atende(c));
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true }.Start();
			return "http://127.0.0.1:" + ((IPEndPoint)ouvinte.LocalEndpoint).Port;
		}

		public void Stop()
		{
			ouvinte.Stop();
		}

		void Atende(TcpClient c)
		{
			using (c)
			{
				try
				{
					Stream s = c.GetStream();
					for (string[] h; (h = Cabecalho(s)) != null; )
					{
						// A CONNECT is answered here without opening any connection to the host it
						// names, so no call ever reaches the municipal services.
						if (h[0].StartsWith("CONNECT "))
						{
							Escreve(s, "HTTP/1.1 200 Connection established\r\n\r\n");
							var ssl = new SslStream(s);
							// Whatever host the CONNECT named, the caller is shown the test
							// certificate carried in the assembly, not that host's own
							// certificate, so the handshake succeeds only for a caller that trusts
							// this one.
							ssl.AuthenticateAsServer(Certificado, false, SslProtocols.Tls12, false);
							s = ssl;
							continue;
						}
						if (h.Any(l => l.Equals("Expect: 100-continue", StringComparison.OrdinalIgnoreCase)))
							Escreve(s, "HTTP/1.1 100 Continue\r\n\r\n");
						var n = int.Parse(h.Where(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(15)).DefaultIfEmpty("0").First());
						var corpo = new byte[n];
						for (int i = 0, k; i < n; i += k)
							if ((k = s.Read(corpo, i, n - i)) == 0)
								return;
						var estado = "200 OK";
						string resposta;
						try
						{
							resposta = Soap(Encoding.UTF8.GetString(corpo));
						}
						catch (Exception e)
						{
							estado = "500 Internal Server Error";
							resposta = Envelope(new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message)));
						}
						var b = Encoding.UTF8.GetBytes(resposta);
						Escreve(s, "HTTP/1.1 " + estado + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + b.Length + "\r\n\r\n");
						s.Write(b, 0, b.Length);
					}
				}
				catch (IOException) { }
				catch (AuthenticationException) { }
				catch (AggregateException) { }
			}
		}

		static string[] Cabecalho(Stream s)
		{
			var t = new StringBuilder();
			while (t.Length < 4 || t.ToString(t.Length - 4, 4) != "\r\n\r\n")
			{
				var b = s.ReadByte();
				if (b < 0)
					return null;
				t.Append((char)b);
			}
			return t.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		static void Escreve(Stream s, string texto)
		{
			var b = Encoding.ASCII.GetBytes(texto);
			s.Write(b, 0, b.Length);
		}

		static string Envelope(XElement corpo)
		{
			return new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", corpo)).ToString(SaveOptions.DisableFormatting);
		}

		// Salvador (tempuri.org) and Rio are document/literal wrapped, Hortolândia (ginfes) is RPC/literal
		// with arg0, and arg1 for the V3 operations: arg0 is then the header and arg1 the data.
		string Soap(string xml)
		{
			var op = XDocument.Parse(xml).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
			var ns = op.Name.Namespace;
			var nome = op.Name.LocalName;
			if (nome.EndsWith("Request"))
				nome = nome.Substring(0, nome.Length - 7);
			var v3 = nome.EndsWith("V3");
			var partes = op.Elements().ToList();
			var dados = partes.ElementAtOrDefault(v3 ? 1 : 0);
			var saida = notas.Trata(v3 ? nome.Substring(0, nome.Length - 2) : nome, v3 ? partes.FirstOrDefault()?.Value ?? "" : null, dados?.Value ?? "");
			XName filho = ns == "http://tempuri.org/" ? ns + (nome + "Result") : ns == "http://notacarioca.rio.gov.br/" ? ns + "outputXML" : "return";
			return Envelope(new XElement(ns + (nome + "Response"), new XElement(filho, saida)));
		}
	}
}
