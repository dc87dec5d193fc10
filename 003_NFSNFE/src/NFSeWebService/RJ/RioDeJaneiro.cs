using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NFSeWebService.RJ
{
	[WebServiceBinding(Name = "NfseSoap", Namespace = "http://notacarioca.rio.gov.br/")]
	[GeneratedCode("wsdl", "2.0.50727.3038"), DebuggerStepThrough, DesignerCategory("code")]
	public class RioDeJaneiro : SoapHttpClientProtocol
	{
		public static sbyte cAmbiente;

		public RioDeJaneiro()
		{
			if (RioDeJaneiro.cAmbiente == 2)
			{
				this.Url = "https://homologacao.notacarioca.rio.gov.br/WSNacional/nfse.asmx ";
			}
			else
			{
				if (RioDeJaneiro.cAmbiente == 1)
				{
					this.Url = "https://notacarioca.rio.gov.br/WSNacional/nfse.asmx";
				}
			}
		}

		[SoapDocumentMethod("http://notacarioca.rio.gov.br/ConsultarNfse", RequestElementName = "ConsultarNfseRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("outputXML")]
		public string ConsultarNfse(string inputXML)
		{
			object[] results = base.Invoke("ConsultarNfse", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://notacarioca.rio.gov.br/ConsultarNfsePorRps", RequestElementName = "ConsultarNfsePorRpsRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("outputXML")]
		public string ConsultarNfsePorRps(string inputXML)
		{
			object[] results = base.Invoke("ConsultarNfsePorRps", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://notacarioca.rio.gov.br/ConsultarLoteRps", RequestElementName = "ConsultarLoteRpsRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("outputXML")]
		public string ConsultarLoteRps(string inputXML)
		{
			object[] results = base.Invoke("ConsultarLoteRps", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://notacarioca.rio.gov.br/ConsultarSituacaoLoteRps", RequestElementName = "ConsultarSituacaoLoteRpsRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("outputXML")]
		public string ConsultarSituacaoLoteRps(string inputXML)
		{
			object[] results = base.Invoke("ConsultarSituacaoLoteRps", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}

		[return: XmlElement("outputXML")]
		[SoapDocumentMethod("http://notacarioca.rio.gov.br/RecepcionarLoteRps", RequestElementName = "RecepcionarLoteRpsRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string RecepcionarLoteRps(string inputXML)
		{
			object[] results = base.Invoke("RecepcionarLoteRps", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://notacarioca.rio.gov.br/CancelarNfse", RequestElementName = "CancelarNfseRequest", RequestNamespace = "http://notacarioca.rio.gov.br/", ResponseNamespace = "http://notacarioca.rio.gov.br/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("outputXML")]
		public string CancelarNfse(string inputXML)
		{
			object[] results = base.Invoke("CancelarNfse", new object[]
			{
				inputXML
			});
			return (string)results[0];
		}
	}
}
