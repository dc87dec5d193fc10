// Stands in for the NFS-e web services of Salvador, Rio de Janeiro and Hortolândia: the one in-memory
// store of the lotes and NFS-e received, and the ABRASF-style replies read from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NFSeServidor
{
	class Notas
	{
		class Nota
		{
			public string Protocolo, Lote, Recebido, Numero, Codigo, Rps, Serie, Tipo, Valor, Cancelada;
		}

		class Erro : Exception
		{
			public readonly string Codigo;

			public Erro(string codigo, string mensagem) : base(mensagem)
			{
				Codigo = codigo;
			}
		}

		static readonly string[] operacoes = { "RecepcionarLoteRps", "ConsultarSituacaoLoteRps", "ConsultarLoteRps", "ConsultarNfsePorRps", "ConsultarNfse", "ConsultarSituacaoNfse", "CancelarNfse" };
		readonly List<Nota> notas = new List<Nota>();
		int lotes, numeros;

		/// <summary>Answers one operation; its data and (V3) header are XML texts.</summary>
		public string Trata(string op, string cabecalho, string dados)
		{
			op = op.Replace("RPS", "Rps");
			op = op == "EnviarLoteRps" ? "RecepcionarLoteRps" : op == "ConsultarNfseRps" ? "ConsultarNfsePorRps" : op;
			if (!operacoes.Contains(op))
				throw new NotSupportedException("Operação desconhecida: " + op);
			var raiz = (op == "RecepcionarLoteRps" ? "EnviarLoteRps" : op == "ConsultarNfsePorRps" ? "ConsultarNfseRps" : op) + "Resposta";
			object conteudo;
			lock (notas)
			{
				try
				{
					if (cabecalho != null && Xml(cabecalho).Name.LocalName != "cabecalho")
						throw new Erro("E1", "Cabeçalho inválido");
					conteudo = Faz(op, Xml(dados));
				}
				catch (Erro e)
				{
					conteudo = new XElement("ListaMensagemRetorno", new XElement("MensagemRetorno", new XElement("Codigo", e.Codigo), new XElement("Mensagem", e.Message)));
				}
			}
			return new XElement(raiz, conteudo).ToString(SaveOptions.DisableFormatting);
		}

		object Faz(string op, XElement d)
		{
			var agora = DateTime.Now.ToString("s");
			switch (op)
			{
				// Every RPS of the lote becomes an NFS-e here and now, numbered in this process's
				// memory with protocols from 1001 and NFS-e from 1, and with no check of schema or
				// signature. The municipal services check the signed lote, process it later and
				// keep what they issue, while here everything is lost when the process ends.
				case "RecepcionarLoteRps":
					var lote = V(d, "NumeroLote") ?? throw new Erro("E3", "Número do lote ausente");
					var rps = d.Descendants().Where(e => e.Name.LocalName == "InfRps").ToList();
					if (rps.Count == 0)
						throw new Erro("E4", "Lote sem RPS");
					var protocolo = (++lotes + 1000).ToString();
					foreach (var r in rps)
					{
						var id = E(r, "IdentificacaoRps");
						notas.Add(new Nota
						{
							Protocolo = protocolo, Lote = lote, Recebido = agora, Numero = (++numeros).ToString(), Codigo = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(),
							Rps = V(id, "Numero") ?? throw new Erro("E5", "RPS sem número"), Serie = V(id, "Serie"), Tipo = V(id, "Tipo"), Valor = V(r, "ValorServicos")
						});
					}
					return new[] { new XElement("NumeroLote", lote), new XElement("DataRecebimento", agora), new XElement("Protocolo", protocolo) };
				case "ConsultarSituacaoLoteRps":
					// Any lote that is found gets the same fixed situation, whereas the municipal
					// services answer according to how far their processing of that lote has gone.
					return new[] { new XElement("NumeroLote", Lote(d)[0].Lote), new XElement("Situacao", 4) };
				case "ConsultarLoteRps":
					return Lista(Lote(d));
				case "ConsultarNfsePorRps":
					var i = E(d, "IdentificacaoRps");
					return Comp(notas.LastOrDefault(n => n.Rps == V(i, "Numero") && (V(i, "Serie") ?? n.Serie) == n.Serie) ?? throw new Erro("E7", "RPS não encontrado"));
				case "ConsultarNfse":
					var numero = V(d, "NumeroNfse");
					var lista = notas.Where(n => numero == null || n.Numero == numero).ToList();
					return lista.Count > 0 ? Lista(lista) : throw new Erro("E8", "Nenhuma NFS-e encontrada");
				case "ConsultarSituacaoNfse":
					var s = Nfse(d);
					return new[] { new XElement("NumeroNfse", s.Numero), new XElement("Situacao", s.Cancelada == null ? 1 : 2) };
				case "CancelarNfse":
					var c = Nfse(d);
					if (c.Cancelada != null)
						throw new Erro("E9", "NFS-e já cancelada");
					c.Cancelada = agora;
					return new XElement("Cancelamento", new XElement("Confirmacao", new XElement("NumeroNfse", c.Numero), new XElement("DataHora", agora)));
				default:
					return null;
			}
		}

		List<Nota> Lote(XElement d)
		{
			var p = V(d, "Protocolo");
			var l = notas.Where(n => n.Protocolo == p).ToList();
			return l.Count > 0 ? l : throw new Erro("E6", "Protocolo não encontrado: " + p);
		}

		Nota Nfse(XElement d)
		{
			var n = V(d, "NumeroNfse") ?? V(E(d, "IdentificacaoNfse"), "Numero");
			return notas.FirstOrDefault(x => x.Numero == n) ?? throw new Erro("E8", "NFS-e não encontrada: " + n);
		}

		static XElement Lista(IEnumerable<Nota> l)
		{
			return new XElement("ListaNfse", l.Select(Comp));
		}

		static XElement Comp(Nota n)
		{
			return new XElement("CompNfse", new XElement("Nfse", new XElement("InfNfse", new XElement("Numero", n.Numero), new XElement("CodigoVerificacao", n.Codigo),
				new XElement("DataEmissao", n.Recebido), new XElement("IdentificacaoRps", new XElement("Numero", n.Rps), new XElement("Serie", n.Serie), new XElement("Tipo", n.Tipo)),
				new XElement("Servico", new XElement("Valores", new XElement("ValorServicos", n.Valor))))),
				n.Cancelada == null ? null : new XElement("NfseCancelamento", new XElement("Confirmacao", new XElement("DataHora", n.Cancelada))));
		}

		static XElement Xml(string texto)
		{
			try
			{
				return XElement.Parse(texto);
			}
			catch (XmlException e)
			{
				throw new Erro("E2", "XML inválido: " + e.Message);
			}
		}

		static XElement E(XElement e, string nome)
		{
			return e?.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == nome);
		}

		static string V(XElement e, string nome)
		{
			return E(e, nome)?.Value;
		}
	}
}
