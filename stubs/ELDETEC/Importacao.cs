// Stand-in for the in-house ELDETEC framework: export and import of objects, a line each, through reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using ELDETEC.Importacao;
using ELDETEC.Radar;

namespace ELDETEC.Importacao
{
	/// <summary>A field that an import or export function offers: its code, name and the object's property.</summary>
	public class CampoDisponivelReflection
	{
		[XmlAttribute] public int Codigo;
		[XmlAttribute] public string Descricao;
		[XmlAttribute] public string Propriedade;

		public override string ToString() { return string.Format("{0} - {1}", Codigo, Descricao); }
	}

	/// <summary>An import or export function of the company: the object and Biz types and the fields it offers.</summary>
	public class FuncaoImportacao
	{
		[XmlAttribute] public string Nome;
		[XmlAttribute] public string TipoObjeto;
		[XmlAttribute] public string TipoBiz;
		public List<CampoDisponivelReflection> Campos = new List<CampoDisponivelReflection>();
	}

	public class ImportacaoException : Exception
	{
		public ImportacaoException(string mensagem) : base(mensagem) { }
	}

	/// <summary>The object type, the company's Biz and the fields, in the order of a line.</summary>
	public abstract class TransferenciaReflection
	{
		public const char Separador = ';';

		protected TransferenciaReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
		{
			Campos = camposDisponiveis;
			TipoObjeto = typeof(TransferenciaReflection).Assembly.GetType(tipoObjeto, true);
			Biz = Activator.CreateInstance(typeof(TransferenciaReflection).Assembly.GetType(tipoBiz, true), RadarInstance.EmpresaAtual);
		}

		protected CampoDisponivelReflection[] Campos { get; private set; }

		protected Type TipoObjeto { get; private set; }

		protected object Biz { get; private set; }

		protected PropertyInfo Propriedade(CampoDisponivelReflection campo) { return TipoObjeto.GetProperty(campo.Propriedade); }
	}

	public class ExportacaoReflection : TransferenciaReflection
	{
		public ExportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz) { }

		protected virtual object GetValorReflection(object objeto, CampoDisponivelReflection campo)
		{
			return Propriedade(campo).GetValue(objeto, null);
		}

		/// <summary>Writes every object that the Biz lists, a line each; returns how many.</summary>
		public int Exporta(string arquivo)
		{
			MethodInfo busca = Biz.GetType().GetMethods().First(m => m.GetParameters().Length == 0 && m.ReturnType == TipoObjeto.MakeArrayType());
			Array objetos = (Array)busca.Invoke(Biz, null);
			using (StreamWriter writer = new StreamWriter(arquivo, false, new UTF8Encoding(false)))
			{
				foreach (object objeto in objetos)
					writer.WriteLine(string.Join(Separador.ToString(), Campos.Select(c => Convert.ToString(GetValorReflection(objeto, c), StringHelper.Cultura))));
			}
			return objetos.Length;
		}
	}
}

namespace ELDETEC.Radar.Importacao
{
	public class RadarImportacaoReflection : TransferenciaReflection
	{
		public RadarImportacaoReflection(CampoDisponivelReflection[] camposDisponiveis, string tipoObjeto, string tipoBiz)
			: base(camposDisponiveis, tipoObjeto, tipoBiz) { }

		protected virtual Type GetCampoType(object objeto, CampoDisponivelReflection campo)
		{
			return Propriedade(campo).PropertyType;
		}

		protected virtual void SetValorReflection(object objeto, CampoDisponivelReflection campo, object valor)
		{
			Propriedade(campo).SetValue(objeto, valor, null);
		}

		/// <summary>The text of a field as the given type: by the type's Parse, as an enum name, or in Brazil's number format.</summary>
		private static object Converte(string texto, Type tipo)
		{
			MethodInfo parse = tipo.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
			if (tipo.IsEnum)
				return Enum.Parse(tipo, texto.Trim(), true);
			if (parse != null && tipo.Assembly == typeof(RadarImportacaoReflection).Assembly)
				return parse.Invoke(null, new object[] { texto });
			return Convert.ChangeType(texto.Trim(), tipo, StringHelper.Cultura);
		}

		/// <summary>
		/// Reads a line an object, sets each field and saves it through the Biz. A line that fails
		/// is skipped and its error kept with the line number. Returns how many were saved.
		/// </summary>
		public int Importa(string arquivo, List<string> erros)
		{
			MethodInfo grava = Biz.GetType().GetMethod("Grava", new[] { TipoObjeto });
			int gravados = 0, numero = 0;
			foreach (string linha in File.ReadAllLines(arquivo, Encoding.UTF8))
			{
				numero++;
				if (linha.Trim().Length == 0)
					continue;
				try
				{
					string[] textos = linha.Split(Separador);
					if (textos.Length != Campos.Length)
						throw new ImportacaoException(string.Format("A linha tem {0} campos; a função tem {1}.", textos.Length, Campos.Length));
					object objeto = Activator.CreateInstance(TipoObjeto);
					for (int i = 0; i < Campos.Length; i++)
						SetValorReflection(objeto, Campos[i], Converte(textos[i], GetCampoType(objeto, Campos[i])));
					grava.Invoke(Biz, new[] { objeto });
					gravados++;
				}
				catch (Exception ex)
				{
					if (ex is TargetInvocationException) ex = ex.InnerException;
					if (!(ex is ImportacaoException || ex is FormatException || ex is OverflowException || ex is ArgumentException))
						throw;
					erros.Add(string.Format("Linha {0}: {1}", numero, ex.Message));
				}
			}
			return gravados;
		}
	}
}
