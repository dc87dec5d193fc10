using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELDETEC.Radar;
using ELDETEC.Radar.Windows;
using FPCalcVT;
using Xunit;

namespace Tests
{
	/// <summary>FPCalcVT's form on a copy of the sample company, as EntryPoint starts it.</summary>
	public class FPCalcVTTests : IDisposable
	{
		private readonly string arquivo = Path.GetTempFileName();
		private readonly MainForm form;

		public FPCalcVTTests()
		{
			new RadarWinApp { Nome = "Efetuar Cálculos de Vale-Transporte" };
			form = new MainForm();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radar.xml"), arquivo, true);
			RadarInstance.AbreEmpresa(arquivo);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			RadarInstance.FechaEmpresa();
			File.Delete(arquivo);
		}

		/// <summary>Types the competência, presses Calcular and returns the message shown, if any.</summary>
		private string Calcula(string competencia)
		{
			Dialogos.Campo<TextBox>(form, "competenciaTextBox").Text = competencia;
			return Dialogos.Responde(Dialogos.Campo<Button>(form, "calcularButton").PerformClick, DialogResult.OK);
		}

		private DataGridViewRowCollection Linhas
		{
			get { return Dialogos.Campo<DataGridView>(form, "grid").Rows; }
		}

		private object[] Linha(int i)
		{
			return Linhas[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
		}

		[Fact]
		public void CalculaOsValesDosDiasUteisDaCompetencia()
		{
			Assert.Null(Calcula("03/2026"));
			// 03/2026 starts on a Sunday: 4 weeks and Sun 29, Mon 30, Tue 31 make 22 working days.
			Assert.Equal(3, Linhas.Count);   // Carla Mendes has no voucher line
			// 2 x 22 = 44; 44 x 4,40 = 193,60; 6 % of 2500 = 150,00, below the cost.
			Assert.Equal(new object[] { 101u, "Ana Souza", 44, 193.60m, 150.00m }, Linha(0));
			// (2 + 2) x 22 = 88; 44 x 4,40 + 44 x 5,00 = 413,60; 6 % of 8000 = 480,00, above the cost.
			Assert.Equal(new object[] { 102u, "Bruno Lima", 88, 413.60m, 413.60m }, Linha(1));
		}

		[Theory]
		[InlineData("")]
		[InlineData("13/2026")]
		public void RecusaCompetenciaInvalida(string competencia)
		{
			Assert.Equal("Informe a competência no formato MM/aaaa, com o mês de 01 a 12.", Calcula(competencia));
			Assert.Equal(0, Linhas.Count);
		}
	}
}
