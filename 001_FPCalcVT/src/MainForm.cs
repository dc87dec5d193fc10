using System;
using System.Globalization;
using System.Windows.Forms;
using ELDETEC;
using ELDETEC.Radar;
using ELDETEC.Radar.Folha.Biz;
using ELDETEC.Radar.Objetos;
using ELDETEC.Radar.Windows;
namespace FPCalcVT
{
	/// <summary>
	/// Efetuar Cálculos de Vale-Transporte: for the competência typed, lists each employee with
	/// voucher lines, the vouchers of the month's working days, their value and the discount.
	/// </summary>
	internal sealed class MainForm : RadarDataForm
	{
		#region Membros
		private FlowLayoutPanel topoPanel;
		private Label competenciaLabel;
		private TextBox competenciaTextBox;
		private Button calcularButton;
		private Button fecharButton;
		private DataGridView grid;
		#endregion
		#region Construtor
		public MainForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.topoPanel = new FlowLayoutPanel();
			this.competenciaLabel = new Label();
			this.competenciaTextBox = new TextBox();
			this.calcularButton = new Button();
			this.fecharButton = new Button();
			this.grid = new DataGridView();
			this.competenciaLabel.Text = "&Competência:";
			this.competenciaLabel.AutoSize = true;
			this.competenciaLabel.Margin = new Padding(3, 8, 3, 3);
			this.competenciaTextBox.Width = 70;
			this.competenciaTextBox.MaxLength = 7;
			this.calcularButton.Text = "C&alcular";
			this.calcularButton.Click += new EventHandler(this.calcularButton_Click);
			this.fecharButton.Text = "&Fechar";
			this.fecharButton.Click += new EventHandler(this.fecharButton_Click);
			this.topoPanel.Dock = DockStyle.Top;
			this.topoPanel.Height = 32;
			this.topoPanel.Controls.AddRange(new Control[] { this.competenciaLabel, this.competenciaTextBox, this.calcularButton, this.fecharButton });
			this.grid.Dock = DockStyle.Fill;
			this.grid.ReadOnly = true;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.RowHeadersVisible = false;
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.DefaultCellStyle.FormatProvider = StringHelper.Cultura;
			this.grid.ColumnCount = 5;
			string[] titulos = { "Código", "Nome", "Quantidade", "Valor", "Desconto" };
			for (int i = 0; i < titulos.Length; i++)
			{
				this.grid.Columns[i].HeaderText = titulos[i];
				if (i != 1)
				{
					this.grid.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
			}
			this.grid.Columns[1].FillWeight = 250;
			this.grid.Columns[3].DefaultCellStyle.Format = "N2";
			this.grid.Columns[4].DefaultCellStyle.Format = "N2";
			this.AcceptButton = this.calcularButton;
			this.CancelButton = this.fecharButton;
			this.ClientSize = new System.Drawing.Size(560, 320);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.topoPanel);
			this.StartPosition = FormStartPosition.CenterScreen;
		}
		#endregion
		#region Métodos
		/// <summary>
		/// Refuses a competência that is not MM/yyyy with a month of 1 to 12 and leaves the grid as
		/// it was. Otherwise, over the month's Mondays to Fridays: quantidade = trips a day x days,
		/// valor = quantidade x fare, summed over the lines; desconto = valor, at most 6 % of the
		/// salary. Employees without lines are left out.
		/// </summary>
		private void calcularButton_Click(object sender, EventArgs e)
		{
			DateTime mes;
			if (!DateTime.TryParseExact(this.competenciaTextBox.Text.Trim(), "MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out mes))
			{
				MessageBox.Show(this, "Informe a competência no formato MM/aaaa, com o mês de 01 a 12.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetFocusIn(this.competenciaTextBox);
				return;
			}

			int dias = 0;
			for (DateTime dia = mes; dia.Month == mes.Month; dia = dia.AddDays(1))
			{
				if (dia.DayOfWeek != DayOfWeek.Saturday && dia.DayOfWeek != DayOfWeek.Sunday)
				{
					dias++;
				}
			}

			this.grid.Rows.Clear();
			foreach (Funcionario funcionario in new FuncionarioFolhaBiz(RadarInstance.EmpresaAtual).Busca())
			{
				if (funcionario.ValesTransporte.Count == 0)
				{
					continue;
				}
				int quantidade = 0;
				decimal valor = 0;
				foreach (ValeTransporte vale in funcionario.ValesTransporte)
				{
					quantidade += vale.ViagensDia * dias;
					valor += vale.ViagensDia * dias * vale.Tarifa;
				}
				decimal desconto = Math.Min(valor, Math.Round(funcionario.Salario * 0.06m, 2));
				this.grid.Rows.Add(funcionario.Codigo, funcionario.Nome, quantidade, valor, desconto);
			}
		}

		private void fecharButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
