/*
 * Starts the Windows application: configures a RadarWinApp's title and name, sets the static
 * module to EventosProgramados, then runs MainForm.
 */
using System;
using ELDETEC;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Windows;

namespace FPEvProg
{
	public sealed class EntryPoint
	{
		[STAThread]
		public static void Main()
		{
			RadarWinApp winApp = new RadarWinApp();
			winApp.Titulo = "Cadastro de Eventos Programados";
			winApp.Nome = "Eventos Programados";
			ELDETEC.Radar.RadarInstance.Modulo = Modulo.EventosProgramados;
			winApp.Run(typeof(MainForm));
		}
	}
}
