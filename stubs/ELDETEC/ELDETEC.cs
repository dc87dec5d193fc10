// Stand-in for the in-house ELDETEC framework: its base types, with only the members the programs call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ELDETEC
{
	/// <summary>A span of hours and minutes, written hhh:mm.</summary>
	public struct Hora
	{
		public static readonly Hora MinValue = new Hora(0);
		private readonly int minutos;

		public Hora(int minutos) { this.minutos = minutos; }

		public double TotalHoras { get { return minutos / 60.0; } }

		public int TotalMinutos { get { return minutos; } }

		public override string ToString()
		{
			return string.Format("{0:000}:{1:00}", minutos / 60, minutos % 60);
		}

		public static Hora Parse(string texto)
		{
			string[] partes = texto.Trim().Replace(' ', '0').Split(':');
			if (partes.Length != 2)
				throw new FormatException(string.Format("Hora inválida: {0}", texto));
			int minutos = int.Parse(partes[1]);
			if (minutos > 59)
				throw new FormatException(string.Format("Hora inválida: {0}", texto));
			return new Hora(int.Parse(partes[0]) * 60 + minutos);
		}
	}

	public static class Conversao
	{
		public static Hora ParaHora(decimal horas)
		{
			return new Hora((int)Math.Round(horas * 60));
		}

		public static decimal ParaDecimal(Hora hora)
		{
			return Math.Round(hora.TotalMinutos / 60m, 2);
		}
	}

	public enum TipoValor { Monetario, Percentual }

	public static class StringHelper
	{
		public static string FirstCharToUpper(string texto)
		{
			return string.IsNullOrEmpty(texto) ? texto : char.ToUpper(texto[0]) + texto.Substring(1);
		}

		/// <summary>Numbers are shown and typed as in Brazil (1.234,56).</summary>
		public static readonly CultureInfo Cultura = new CultureInfo("pt-BR");
	}

	public class WKConsistenciaException : Exception
	{
		public WKConsistenciaException(string mensagem) : base(mensagem) { }
	}
}

namespace ELDETEC.Windows
{
	/// <summary>No Win32 here: locking a window's updates suspends its layout.</summary>
	public static class Win32
	{
		private static readonly Stack<Control> bloqueados = new Stack<Control>();

		public static void LockWindowUpdate(Control control)
		{
			control.SuspendLayout();
			bloqueados.Push(control);
		}

		public static void UnlockWindowUpdate()
		{
			if (bloqueados.Count > 0)
				bloqueados.Pop().ResumeLayout(true);
		}
	}
}
