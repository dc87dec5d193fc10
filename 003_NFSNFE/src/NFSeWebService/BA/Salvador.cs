using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NFSeWebService.BA
{
	public class Salvador
	{
		[WebServiceBinding(Name="BasicHttpBinding_IEnvioLoteRPS", Namespace="http://tempuri.org/")]
		[DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("wsdl", "2.0.50727.3038")]
		private class EnvioLoteRPS : SoapHttpClientProtocol
		{
			public EnvioLoteRPS()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/EnvioLoteRPS/EnvioLoteRPS.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/ENVIOLOTERPS/EnvioLoteRPS.svc";
				}
			}

			[SoapDocumentMethod("http://tempuri.org/IEnvioLoteRPS/EnviarLoteRPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			[return: XmlElement(IsNullable=true)]
			public string EnviarLoteRPS([XmlElement(IsNullable=true)] string loteXML)
			{
				object[] results = base.Invoke("EnviarLoteRPS", new object[]
				{
					loteXML
				});
				return (string)results[0];
			}
		}

		[WebServiceBinding(Name="BasicHttpBinding_IConsultaLoteRPS", Namespace="http://tempuri.org/")]
		[DesignerCategory("code"), GeneratedCode("wsdl", "2.0.50727.3038"), DebuggerStepThrough]
		private class ConsultaLoteRPS : SoapHttpClientProtocol
		{
			public ConsultaLoteRPS()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/ConsultaLoteRPS/ConsultaLoteRPS.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/CONSULTALOTERPS/ConsultaLoteRPS.svc";
				}
			}

			[return: XmlElement(IsNullable=true)]
			[SoapDocumentMethod("http://tempuri.org/IConsultaLoteRPS/ConsultarLoteRPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			public string ConsultarLoteRPS([XmlElement(IsNullable=true)] string loteXML)
			{
				object[] results = base.Invoke("ConsultarLoteRPS", new object[]
				{
					loteXML
				});
				return (string)results[0];
			}
		}

		[WebServiceBinding(Name="BasicHttpBinding_IConsultaNfse", Namespace="http://tempuri.org/")]
		[DesignerCategory("code"), GeneratedCode("wsdl", "2.0.50727.3038"), DebuggerStepThrough]
		private class ConsultaNfse : SoapHttpClientProtocol
		{
			public ConsultaNfse()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/ConsultaNfse/ConsultaNfse.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/CONSULTANFSE/ConsultaNfse.svc";
				}
			}

			[return: XmlElement(IsNullable=true)]
			[SoapDocumentMethod("http://tempuri.org/IConsultaNfse/ConsultarNfse", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			public string ConsultarNfse([XmlElement(IsNullable=true)] string consultaxml)
			{
				object[] results = base.Invoke("ConsultarNfse", new object[]
				{
					consultaxml
				});
				return (string)results[0];
			}
		}

		[DesignerCategory("code"), GeneratedCode("wsdl", "2.0.50727.3038"), DebuggerStepThrough, WebServiceBinding(Name="BasicHttpBinding_IConsultaNfseRPS", Namespace="http://tempuri.org/")]
		private class ConsultaNfseRPS : SoapHttpClientProtocol
		{
			public ConsultaNfseRPS()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/ConsultaNfseRPS/ConsultaNfseRPS.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/CONSULTANFSERPS/ConsultaNfseRPS.svc";
				}
			}

			[SoapDocumentMethod("http://tempuri.org/IConsultaNfseRPS/ConsultarNfseRPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			[return: XmlElement(IsNullable=true)]
			public string ConsultarNfseRPS([XmlElement(IsNullable=true)] string consultaxml)
			{
				object[] results = base.Invoke("ConsultarNfseRPS", new object[]
				{
					consultaxml
				});
				return (string)results[0];
			}
		}

		[DesignerCategory("code"), WebServiceBinding(Name="BasicHttpBinding_IConsultaSituacaoLoteRPS", Namespace="http://tempuri.org/"), DebuggerStepThrough, GeneratedCode("wsdl", "2.0.50727.3038")]
		private class ConsultaSituacaoLoteRPS : SoapHttpClientProtocol
		{
			public ConsultaSituacaoLoteRPS()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/ConsultaSituacaoLoteRPS/ConsultaSituacaoLoteRPS.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/CONSULTASITUACAOLOTERPS/ConsultaSituacaoLoteRPS.svc";
				}
			}

			[SoapDocumentMethod("http://tempuri.org/IConsultaSituacaoLoteRPS/ConsultarSituacaoLoteRPS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			[return: XmlElement(IsNullable=true)]
			public string ConsultarSituacaoLoteRPS([XmlElement(IsNullable=true)] string loteXML)
			{
				object[] results = base.Invoke("ConsultarSituacaoLoteRPS", new object[]
				{
					loteXML
				});
				return (string)results[0];
			}
		}

		[GeneratedCode("wsdl", "2.0.50727.3038"), WebServiceBinding(Name="BasicHttpBinding_IConsultaSituacaoNfse", Namespace="http://tempuri.org/"), DebuggerStepThrough, DesignerCategory("code")]
		private class ConsultaSituacaoNfse : SoapHttpClientProtocol
		{
			public ConsultaSituacaoNfse()
			{
				if (Salvador.cAmbiente == 2)
				{
					this.Url = "https://nfsehml.sefaz.salvador.ba.gov.br/ConsultaSituacaoNfse/ConsultaSituacaoNfse.svc";
					return;
				}
				if (Salvador.cAmbiente == 1)
				{
					this.Url = "https://nfse.sefaz.salvador.ba.gov.br/CONSULTASITUACAONFSE/ConsultaSituacaoNfse.svc";
				}
			}

			[return: XmlElement(IsNullable=true)]
			[SoapDocumentMethod("http://tempuri.org/IConsultaSituacaoNfse/ConsultarSituacaoNfse", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
			public string ConsultarSituacaoNfse([XmlElement(IsNullable=true)] string consultaXml)
			{
				object[] results = base.Invoke("ConsultarSituacaoNfse", new object[]
				{
					consultaXml
				});
				return (string)results[0];
			}
		}

		public static sbyte cAmbiente;

		public string RecepcionarLoteRps(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			EnvioLoteRPS envioLoteRPS = new EnvioLoteRPS();
			envioLoteRPS.ClientCertificates.Add(cer);
			envioLoteRPS.Timeout = (int)iTimeOut;
			return envioLoteRPS.EnviarLoteRPS(loteXML);
		}

		public string ConsultarLoteRps(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			ConsultaLoteRPS consultaLoteRPS = new ConsultaLoteRPS();
			consultaLoteRPS.ClientCertificates.Add(cer);
			consultaLoteRPS.Timeout = (int)iTimeOut;
			return consultaLoteRPS.ConsultarLoteRPS(loteXML);
		}

		public string ConsultarNfse(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			ConsultaNfse consultaNfse = new ConsultaNfse();
			consultaNfse.ClientCertificates.Add(cer);
			consultaNfse.Timeout = (int)iTimeOut;
			return consultaNfse.ConsultarNfse(loteXML);
		}

		public string ConsultarNfsePorRps(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			ConsultaNfseRPS consultaNfseRPS = new ConsultaNfseRPS();
			consultaNfseRPS.ClientCertificates.Add(cer);
			consultaNfseRPS.Timeout = (int)iTimeOut;
			return consultaNfseRPS.ConsultarNfseRPS(loteXML);
		}

		public string ConsultarSituacaoLoteRps(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			ConsultaSituacaoLoteRPS consultaSituacaoLoteRPS = new ConsultaSituacaoLoteRPS();
			consultaSituacaoLoteRPS.ClientCertificates.Add(cer);
			consultaSituacaoLoteRPS.Timeout = (int)iTimeOut;
			return consultaSituacaoLoteRPS.ConsultarSituacaoLoteRPS(loteXML);
		}

		public string ConsultarSituacaoNfse(string loteXML, X509Certificate2 cer, uint iTimeOut)
		{
			ConsultaSituacaoNfse consultaSituacaoNfse = new ConsultaSituacaoNfse();
			consultaSituacaoNfse.ClientCertificates.Add(cer);
			consultaSituacaoNfse.Timeout = (int)iTimeOut;
			return consultaSituacaoNfse.ConsultarSituacaoNfse(loteXML);
		}
	}
}
