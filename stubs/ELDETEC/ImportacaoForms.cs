// Stand-in for the in-house ELDETEC framework: the export and import dialogs of a company's function.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELDETEC.Importacao;
using ELDETEC.Radar.Importacao;

namespace ELDETEC.Radar.Windows
{
	/// <summary>A file and the function's fields, checked and ordered; OK runs the transfer and tells its result.</summary>
	public abstract class TransferenciaForm : Form
	{
		private readonly TextBox arquivoTextBox = new TextBox { Left = 70, Top = 12, Width = 252 };

		protected TransferenciaForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 300);
			CamposListBox = new CheckedListBox { Left = 12, Top = 66, Width = 310, Height = 184 };
			OkButton = Botao("OK", 250, 268, Ok);
			AcceptButton = OkButton;
			CancelButton = Botao("Cancelar", 335, 268, null);
			((Button)CancelButton).DialogResult = DialogResult.Cancel;
			Botao("...", 332, 11, Procura).Width = 30;
			Botao("Acima", 332, 66, delegate { Desloca(-1); });
			Botao("Abaixo", 332, 96, delegate { Desloca(1); });
			Controls.AddRange(new Control[] { new Label { Text = "Arquivo:", Left = 12, Top = 15, Width = 55 },
				arquivoTextBox, new Label { Text = "Campos:", Left = 12, Top = 42 }, CamposListBox });
		}

		private Button Botao(string texto, int x, int y, EventHandler clique)
		{
			Button botao = new Button { Text = texto, Left = x, Top = y, Width = 75 };
			if (clique != null) botao.Click += clique;
			Controls.Add(botao);
			return botao;
		}

		public Modulo Modulo { get; set; }

		/// <summary>The name of the company's import or export function.</summary>
		public string Funcao { get; set; }

		/// <summary>The control that opened the dialog.</summary>
		public Control Controle { get; set; }

		public string Arquivo { get { return arquivoTextBox.Text; } set { arquivoTextBox.Text = value; } }

		/// <summary>The function's fields: the checked ones are transferred, in the list's order.</summary>
		public CheckedListBox CamposListBox { get; private set; }

		public Button OkButton { get; private set; }

		protected MessageBoxIcon Icone = MessageBoxIcon.Information;

		protected FuncaoImportacao FuncaoImportacao
		{
			get { return RadarInstance.TemEmpresaAberta ? RadarInstance.EmpresaAtual.Funcoes.FirstOrDefault(f => f.Nome == Funcao) : null; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (FuncaoImportacao != null)
				foreach (CampoDisponivelReflection campo in FuncaoImportacao.Campos)
					CamposListBox.Items.Add(campo, true);
		}

		/// <summary>Moves the selected field up (-1) or down (1).</summary>
		private void Desloca(int passo)
		{
			int i = CamposListBox.SelectedIndex, j = i + passo;
			if (i < 0 || j < 0 || j >= CamposListBox.Items.Count) return;
			object campo = CamposListBox.Items[i];
			bool marcado = CamposListBox.GetItemChecked(i);
			CamposListBox.Items.RemoveAt(i);
			CamposListBox.Items.Insert(j, campo);
			CamposListBox.SetItemChecked(j, marcado);
			CamposListBox.SelectedIndex = j;
		}

		protected abstract FileDialog CriaDialogo();

		private void Procura(object sender, EventArgs e)
		{
			using (FileDialog dialogo = CriaDialogo())
			{
				dialogo.FileName = Arquivo;
				dialogo.Filter = "Texto (*.txt)|*.txt|Todos os arquivos|*.*";
				if (dialogo.ShowDialog(this) == DialogResult.OK) Arquivo = dialogo.FileName;
			}
		}

		/// <summary>Runs the transfer with the function's types; returns the message that tells its result.</summary>
		protected abstract string Executa(CampoDisponivelReflection[] campos, FuncaoImportacao funcao);

		private void Ok(object sender, EventArgs e)
		{
			CampoDisponivelReflection[] campos = CamposListBox.CheckedItems.Cast<CampoDisponivelReflection>().ToArray();
			if (Arquivo.Trim().Length == 0 || campos.Length == 0)
			{
				MessageBox.Show(this, "Informe o arquivo e marque ao menos um campo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				MessageBox.Show(this, Executa(campos, FuncaoImportacao), Text, MessageBoxButtons.OK, Icone);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}

	public class RadarExportacaoForm : TransferenciaForm
	{
		/// <summary>An ExportacaoReflection made with (campos, tipoObjeto, tipoBiz).</summary>
		public Type ExportacaoType { get; set; }

		protected override FileDialog CriaDialogo() { return new SaveFileDialog(); }

		protected override string Executa(CampoDisponivelReflection[] campos, FuncaoImportacao funcao)
		{
			ExportacaoReflection exportacao = (ExportacaoReflection)Activator.CreateInstance(ExportacaoType, campos, funcao.TipoObjeto, funcao.TipoBiz);
			return string.Format("{0} linha(s) gravada(s) em {1}.", exportacao.Exporta(Arquivo), Arquivo);
		}
	}

	public class RadarImportacaoForm : TransferenciaForm
	{
		/// <summary>A RadarImportacaoReflection made with (campos, tipoObjeto, tipoBiz).</summary>
		public Type ImportacaoType { get; set; }

		/// <summary>True when the import saved at least one record.</summary>
		public bool ImportouRegistros { get; private set; }

		protected override FileDialog CriaDialogo() { return new OpenFileDialog { CheckFileExists = true }; }

		/// <summary>Each refused line with its number, then how many records were saved.</summary>
		protected override string Executa(CampoDisponivelReflection[] campos, FuncaoImportacao funcao)
		{
			RadarImportacaoReflection importacao = (RadarImportacaoReflection)Activator.CreateInstance(ImportacaoType, campos, funcao.TipoObjeto, funcao.TipoBiz);
			List<string> erros = new List<string>();
			int gravados = importacao.Importa(Arquivo, erros);
			ImportouRegistros |= gravados > 0;
			if (erros.Count > 0) Icone = MessageBoxIcon.Warning;
			erros.Add(string.Format("{0} registro(s) importado(s).", gravados));
			return string.Join(Environment.NewLine, erros);
		}
	}
}
