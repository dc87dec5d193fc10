// Stand-in for the in-house ELDETEC framework: the open company and its data, kept in one XML file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ELDETEC.Importacao;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Objetos;

namespace ELDETEC.Radar
{
	public enum Modulo { Folha, FPFolhaPagto, EventosProgramados }

	/// <summary>
	/// The company and all its data. Opening reads the XML file; Salva writes it back.
	/// </summary>
	public class Empresa
	{
		public string Nome;
		public PeriodoMovimentacaoBloqueio Periodo;
		public List<FilialFolha> Filiais = new List<FilialFolha>();
		public List<Funcionario> Funcionarios = new List<Funcionario>();
		public List<EventoSistema> Eventos = new List<EventoSistema>();
		public List<CentroCusto> CentrosCusto = new List<CentroCusto>();
		public List<EvtosProgramados> EvtosProgramados = new List<EvtosProgramados>();
		public List<FuncaoImportacao> Funcoes = new List<FuncaoImportacao>();

		[XmlIgnore]
		public string Arquivo;

		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Empresa));

		public static Empresa Abre(string arquivo)
		{
			using (Stream stream = File.OpenRead(arquivo))
			{
				Empresa empresa = (Empresa)serializer.Deserialize(stream);
				empresa.Arquivo = arquivo;
				return empresa;
			}
		}

		public void Salva()
		{
			using (Stream stream = File.Create(Arquivo))
				serializer.Serialize(stream, this);
		}

		public override string ToString() { return Nome; }
	}

	public class EmpresaEventArgs : EventArgs
	{
		public EmpresaEventArgs(Empresa empresa) { Empresa = empresa; }
		public Empresa Empresa { get; private set; }
	}

	public delegate void EmpresaEventHandler(object sender, EmpresaEventArgs e);

	public static class RadarInstance
	{
		public static Modulo Modulo { get; set; }

		public static Empresa EmpresaAtual { get; private set; }

		public static bool TemEmpresaAberta { get { return EmpresaAtual != null; } }

		public static event EmpresaEventHandler AbriuEmpresa;
		public static event EmpresaEventHandler InicializouEmpresa;
		public static event EmpresaEventHandler FechouEmpresa;

		/// <summary>The sample data beside the program, or the file that RADAR_DADOS names.</summary>
		public static string ArquivoDados
		{
			get { return Environment.GetEnvironmentVariable("RADAR_DADOS") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radar.xml"); }
		}

		public static void AbreEmpresa(string arquivo)
		{
			EmpresaAtual = Empresa.Abre(arquivo);
			EmpresaEventArgs e = new EmpresaEventArgs(EmpresaAtual);
			if (AbriuEmpresa != null) AbriuEmpresa(null, e);
			if (InicializouEmpresa != null) InicializouEmpresa(null, e);
		}

		public static void FechaEmpresa()
		{
			Empresa empresa = EmpresaAtual;
			EmpresaAtual = null;
			if (FechouEmpresa != null) FechouEmpresa(null, new EmpresaEventArgs(empresa));
		}
	}

	/// <summary>A payroll month (1 to 12, 13 for the 13th salary) of a year, written MM/yyyy.</summary>
	public struct Competencia : IComparable, IXmlSerializable
	{
		/// <summary>No competência: blank in text and in the data file.</summary>
		public static readonly Competencia MinValue = new Competencia();
		private ushort mes;
		private ushort ano;

		public Competencia(ushort mes, ushort ano)
		{
			if (mes < 1 || mes > 13)
				throw new ArgumentOutOfRangeException("mes", "O mês da competência vai de 1 a 13.");
			this.mes = mes;
			this.ano = ano;
		}

		public Competencia(DateTime data) : this((ushort)data.Month, (ushort)data.Year) { }

		public ushort Mes { get { return mes; } }
		public ushort Ano { get { return ano; } }

		private int Valor { get { return ano * 100 + mes; } }

		/// <summary>The calendar month: the 13th salary falls in December.</summary>
		public Competencia ParaMesAno()
		{
			return new Competencia(Math.Min(mes, (ushort)12), ano);
		}

		public static Competencia Parse(string texto)
		{
			string[] partes = texto.Trim().Split('/');
			if (partes.Length != 2)
				throw new FormatException(string.Format("Competência inválida: {0}", texto));
			return new Competencia(ushort.Parse(partes[0]), ushort.Parse(partes[1]));
		}

		public override string ToString() { return string.Format("{0:00}/{1:0000}", mes, ano); }
		public int CompareTo(object obj) { return Valor.CompareTo(((Competencia)obj).Valor); }
		public override bool Equals(object obj) { return obj is Competencia && ((Competencia)obj).Valor == Valor; }
		public override int GetHashCode() { return Valor; }
		public static bool operator ==(Competencia a, Competencia b) { return a.Valor == b.Valor; }
		public static bool operator !=(Competencia a, Competencia b) { return a.Valor != b.Valor; }
		public static bool operator <(Competencia a, Competencia b) { return a.Valor < b.Valor; }
		public static bool operator >(Competencia a, Competencia b) { return a.Valor > b.Valor; }
		public static bool operator <=(Competencia a, Competencia b) { return a.Valor <= b.Valor; }
		public static bool operator >=(Competencia a, Competencia b) { return a.Valor >= b.Valor; }

		XmlSchema IXmlSerializable.GetSchema() { return null; }
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			string texto = reader.ReadElementContentAsString();
			this = texto.Length == 0 ? MinValue : Parse(texto);
		}
		void IXmlSerializable.WriteXml(XmlWriter writer) { if (this != MinValue) writer.WriteString(ToString()); }
	}
}
