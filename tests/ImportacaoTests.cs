using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Windows;
using Xunit;

namespace Tests
{
	/// <summary>Arquivo > Exportar and Importar of FPEvProg's MainForm, on a copy of the sample data.</summary>
	public class ImportacaoTests : FPEvProgTeste
	{
		private readonly string transferido = Path.GetTempFileName();

		public override void Dispose()
		{
			base.Dispose();
			File.Delete(transferido);
		}

		private static EvtoProgramado[] Itens() { return new EvtosProgramadosBiz(RadarInstance.EmpresaAtual).BuscaEvtosProgramados(); }

		/// <summary>
		/// Runs the menu item; once its dialog shows, names the file, moves the Evento field last if
		/// asked and presses OK. Returns the message of the result.
		/// </summary>
		private string Transfere(string menu, bool eventoPorUltimo)
		{
			string texto = null;
			Exception erro = null;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					TransferenciaForm dialogo = Application.OpenForms.OfType<TransferenciaForm>().FirstOrDefault(f => f.Visible);
					if (dialogo == null)
						return;
					timer.Stop();
					try
					{
						dialogo.Arquivo = transferido;
						if (eventoPorUltimo)
						{
							dialogo.CamposListBox.SelectedIndex = 5;
							Assert.Equal("62 - Evento", dialogo.CamposListBox.SelectedItem.ToString());
							Button abaixo = dialogo.Controls.OfType<Button>().First(b => b.Text == "Abaixo");
							abaixo.PerformClick();
							abaixo.PerformClick();
						}
						texto = Dialogos.Responde(dialogo.OkButton.PerformClick, DialogResult.OK);
					}
					catch (Exception ex) { erro = ex; }
					finally { dialogo.Close(); }
				};
				timer.Start();
				Campo<MenuItem>(menu).PerformClick();
			}
			if (erro != null) throw erro;
			return texto;
		}

		[Fact]
		public void ExportaEReimportaValoresEmHorasEEmValor()
		{
			EvtoProgramado[] originais = Itens();
			Assert.Equal(string.Format("{0} linha(s) gravada(s) em {1}.", originais.Length, transferido), Transfere("arquivoExportarMenuItem", false));
			string[] linhas = File.ReadAllLines(transferido);
			Assert.Contains("1;06/2026;06/2026;Mensal;Somar;5;008:30;008:30", linhas); // Banco de horas: Horas/Horas
			Assert.Contains("1;02/2026;02/2026;Mensal;Somar;1;010:30;0", linhas); // Horas extras: Horas/Valor
			Assert.Contains("2;05/2026;12/2026;Mensal;Substituir;2;20;150", linhas); // Adicional noturno: Percentual/Valor

			RadarInstance.EmpresaAtual.EvtosProgramados.Clear();
			RadarInstance.EmpresaAtual.Salva();
			Assert.Equal(originais.Length + " registro(s) importado(s).", Transfere("arquivoImportarMenuItem", false));
			// The import saved records, so MainForm reloaded the company and its screen: one record an item.
			Assert.Equal(originais.Length, Grid.Rows.Count);
			EvtoProgramado[] importados = Itens();
			foreach (PropertyInfo campo in typeof(EvtoProgramado).GetProperties())
				Assert.Equal(originais.Select(o => campo.GetValue(o, null)), importados.Select(i => campo.GetValue(i, null)));
		}

		[Fact]
		public void RecusaValoresAntesDoEvento()
		{
			int itens = Itens().Length;
			Transfere("arquivoExportarMenuItem", true);
			Assert.Contains("1;06/2026;06/2026;Mensal;Somar;008:30;008:30;5", File.ReadAllLines(transferido));

			string[] mensagem = Transfere("arquivoImportarMenuItem", true).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(Enumerable.Range(1, itens).Select(i => "Linha " + i + ": O campo Evento deve estar antes dos campos Valor Referência e Valor Calculado")
				.Concat(new[] { "0 registro(s) importado(s)." }), mensagem);
			Assert.Equal(5, Gravados.Length);
		}
	}
}
