/*
 * SOAP client proxy for RPS lot submission, lot and NFS-e queries, and NFS-e cancellation, bound
 * to the namespace named in the attributes. The static cAmbiente is read in the constructor to
 * choose the endpoint: 2 selects homologation, 1 selects production, and any other value leaves
 * Url untouched. Each method wraps its string arguments in an object array, calls the inherited
 * Invoke synchronously and casts the first result to string. The V3 variants send two strings
 * instead of one.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NFSeWebService.SP
{
	[DebuggerStepThrough, GeneratedCode("wsdl", "2.0.50727.3038"), WebServiceBinding(Name = "ServiceGinfesImplBinding", Namespace = "http://producao.ginfes.com.br"), DesignerCategory("code")]
	public class Hortolandia : SoapHttpClientProtocol
	{
		/// <summary>
		/// Shared by every instance. Set it before constructing, because only the constructor reads
		/// it, and a later change does not move an existing proxy's Url.
		/// </summary>
		public static sbyte cAmbiente;

		/// <summary>
		/// Example: with cAmbiente 2 the first branch runs. With 0 or 3 neither branch matches, so
		/// Url stays as the base class leaves it.
		/// </summary>
		public Hortolandia()
		{
			if (Hortolandia.cAmbiente == 2)
			{
				this.Url = "https://homologacao.ginfes.com.br//ServiceGinfesImpl";
			}
			else
			{
				if (Hortolandia.cAmbiente == 1)
				{
					this.Url = "https://producao.ginfes.com.br/ServiceGinfesImpl?wsdl";
				}
			}
		}

		/// <summary>
		/// RPC-style literal binding with an empty SOAP action; the reply element named return is
		/// what ends up in results[0].
		/// </summary>
		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string CancelarNfse(string arg0)
		{
			// The name passed to Invoke must equal this method's name, because the proxy finds its
			// SOAP attributes by that name. Exceptions from Invoke are not caught here.
			object[] results = base.Invoke("CancelarNfse", new object[]
			{
				arg0
			});
			// A missing or nil return element yields null here.
			return (string)results[0];
		}

		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string CancelarNfseV3(string arg0, string arg1)
		{
			// arg0 and arg1 are sent as two RPC parameters, in this order.
			object[] results = base.Invoke("CancelarNfseV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string ConsultarLoteRps(string arg0)
		{
			// Single-argument query, using the same Invoke and cast pattern as CancelarNfse.
			object[] results = base.Invoke("ConsultarLoteRps", new object[]
			{
				arg0
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string ConsultarLoteRpsV3(string arg0, string arg1)
		{
			// Uses the same two-parameter pattern as CancelarNfseV3, so argument order matters.
			object[] results = base.Invoke("ConsultarLoteRpsV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string ConsultarNfse(string arg0)
		{
			object[] results = base.Invoke("ConsultarNfse", new object[]
			{
				arg0
			});
			return (string)results[0];
		}

		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string ConsultarNfsePorRps(string arg0)
		{
			object[] results = base.Invoke("ConsultarNfsePorRps", new object[]
			{
				arg0
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string ConsultarNfsePorRpsV3(string arg0, string arg1)
		{
			object[] results = base.Invoke("ConsultarNfsePorRpsV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}

		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string ConsultarNfseV3(string arg0, string arg1)
		{
			object[] results = base.Invoke("ConsultarNfseV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string ConsultarSituacaoLoteRps(string arg0)
		{
			object[] results = base.Invoke("ConsultarSituacaoLoteRps", new object[]
			{
				arg0
			});
			return (string)results[0];
		}

		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string ConsultarSituacaoLoteRpsV3(string arg0, string arg1)
		{
			object[] results = base.Invoke("ConsultarSituacaoLoteRpsV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}

		[return: XmlElement("return")]
		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		public string RecepcionarLoteRps(string arg0)
		{
			// Submission call; the returned string is the service's raw reply and is not parsed
			// here.
			object[] results = base.Invoke("RecepcionarLoteRps", new object[]
			{
				arg0
			});
			return (string)results[0];
		}

		[SoapRpcMethod("", RequestNamespace = "http://producao.ginfes.com.br", ResponseNamespace = "http://producao.ginfes.com.br", Use = SoapBindingUse.Literal)]
		[return: XmlElement("return")]
		public string RecepcionarLoteRpsV3(string arg0, string arg1)
		{
			// Two-argument form of RecepcionarLoteRps; the pair is sent in order.
			object[] results = base.Invoke("RecepcionarLoteRpsV3", new object[]
			{
				arg0,
				arg1
			});
			return (string)results[0];
		}
	}
}
