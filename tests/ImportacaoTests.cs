using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Windows;
using FPEvProg;
using Xunit;

namespace Tests
{
	/// <summary>Arquivo > Exportar and Importar of FPEvProg: the dialogs as MainForm sets them up, on a copy of the sample data.</summary>
	public class ImportacaoTests : IDisposable
	{
		private readonly string dados = Path.GetTempFileName(), arquivo = Path.GetTempFileName();

		public ImportacaoTests()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Radar.xml"), dados, true);
			new RadarWinApp { Nome = "FPEvProg" };
			RadarInstance.AbreEmpresa(dados);
		}

		public void Dispose() { File.Delete(dados); File.Delete(arquivo); }

		private static EvtoProgramado[] Itens() { return new EvtosProgramadosBiz(RadarInstance.EmpresaAtual).BuscaEvtosProgramados(); }

		/// <summary>Shows the dialog; once shown, names the file, moves the Evento field last if asked and presses OK. Returns the message of the result.</summary>
		private string Executa(TransferenciaForm form, string funcao, bool eventoPorUltimo)
		{
			string texto = null;
			Exception erro = null;
			form.Modulo = Modulo.Folha;
			form.Funcao = funcao;
			form.Shown += delegate
			{
				try
				{
					form.Arquivo = arquivo;
					if (eventoPorUltimo)
					{
						form.CamposListBox.SelectedIndex = 5;
						Assert.Equal("62 - Evento", form.CamposListBox.SelectedItem.ToString());
						Button abaixo = form.Controls.OfType<Button>().First(b => b.Text == "Abaixo");
						abaixo.PerformClick();
						abaixo.PerformClick();
					}
					texto = Dialogos.Responde(form.OkButton.PerformClick, DialogResult.OK);
				}
				catch (Exception ex) { erro = ex; }
				finally { form.Close(); }
			};
			using (form) form.ShowDialog();
			if (erro != null) throw erro;
			return texto;
		}

		[Fact]
		public void ExportaEReimportaValoresEmHorasEEmValor()
		{
			EvtoProgramado[] originais = Itens();
			string texto = Executa(new RadarExportacaoForm { ExportacaoType = typeof(ExportacaoEvtosProgramados) }, "EvProgExp", false);
			Assert.Equal(string.Format("{0} linha(s) gravada(s) em {1}.", originais.Length, arquivo), texto);
			string[] linhas = File.ReadAllLines(arquivo);
			Assert.Contains("1;06/2026;06/2026;Mensal;Somar;5;008:30;008:30", linhas); // Banco de horas: Horas/Horas
			Assert.Contains("1;02/2026;02/2026;Mensal;Somar;1;010:30;0", linhas); // Horas extras: Horas/Valor
			Assert.Contains("2;05/2026;12/2026;Mensal;Substituir;2;20;150", linhas); // Adicional noturno: Percentual/Valor

			RadarInstance.EmpresaAtual.EvtosProgramados.Clear();
			RadarImportacaoForm importacao = new RadarImportacaoForm { ImportacaoType = typeof(ImportacaoEvtosProgramados) };
			Assert.Equal(originais.Length + " registro(s) importado(s).", Executa(importacao, "EvProgImp", false));
			Assert.True(importacao.ImportouRegistros);
			RadarWinApp.Current.Atualiza();
			EvtoProgramado[] importados = Itens();
			Assert.Equal(originais.Length, importados.Length);
			foreach (PropertyInfo campo in typeof(EvtoProgramado).GetProperties())
				Assert.Equal(originais.Select(o => campo.GetValue(o, null)), importados.Select(i => campo.GetValue(i, null)));
		}

		[Fact]
		public void RecusaValoresAntesDoEvento()
		{
			int registros = RadarInstance.EmpresaAtual.EvtosProgramados.Count, itens = Itens().Length;
			Executa(new RadarExportacaoForm { ExportacaoType = typeof(ExportacaoEvtosProgramados) }, "EvProgExp", true);
			Assert.Contains("1;06/2026;06/2026;Mensal;Somar;008:30;008:30;5", File.ReadAllLines(arquivo));

			RadarImportacaoForm importacao = new RadarImportacaoForm { ImportacaoType = typeof(ImportacaoEvtosProgramados) };
			string[] mensagem = Executa(importacao, "EvProgImp", true).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(Enumerable.Range(1, itens).Select(i => "Linha " + i + ": O campo Evento deve estar antes dos campos Valor Referência e Valor Calculado")
				.Concat(new[] { "0 registro(s) importado(s)." }), mensagem);
			Assert.False(importacao.ImportouRegistros);
			Assert.Equal(registros, RadarInstance.EmpresaAtual.EvtosProgramados.Count);
		}
	}
}
