using System;
using WK;
using WK.Radar;
using WK.Radar.Folha.Biz;
using WK.Radar.Windows;

namespace FPEvProg
{
	/// <summary>
	/// Starts the shell for the scheduled pay events module.
	/// </summary>
	public sealed class EntryPoint
	{
		[STAThread]
		public static void Main()
		{
			RadarWinApp winApp = new RadarWinApp();
			winApp.Titulo = "Cadastro de Eventos Programados";
			winApp.Nome = "Eventos Programados";
			// The module must be set before Run opens MainForm.
			WK.Radar.RadarInstance.Modulo = Modulo.EventosProgramados;
			winApp.Run(typeof(MainForm));
		}
	}
}
