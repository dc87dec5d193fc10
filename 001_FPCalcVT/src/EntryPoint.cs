/*
 * Configures a RadarWinApp with its Nome and RadarInstance.Modulo, then calls Run with MainForm's
 * type.
 */
using System;
using ELDETEC.Radar;
using ELDETEC.Radar.Windows;

namespace FPCalcVT {
	public sealed class EntryPoint {
		[STAThread]
		public static void Main() {
			RadarWinApp app = new RadarWinApp();
			app.Nome = "Efetuar Cálculos de Vale-Transporte";
			// Modulo is assigned before Run, so it is already set once Run starts.
			RadarInstance.Modulo = Modulo.FPFolhaPagto;
			app.Run(typeof(MainForm));
		}
	}
}
