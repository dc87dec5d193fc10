// Stand-in for the in-house ELDETEC framework: its Windows Forms controls and commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ELDETEC.Radar;
using ELDETEC.Radar.Windows;
using Syncfusion.Windows.Forms.Grid;

namespace ELDETEC.Windows.Forms
{
	/// <summary>An action that menu items, toolbar buttons and controls are joined to.</summary>
	public class Command : Component
	{
		public Command() { }

		public Command(IContainer container) { container.Add(this); }

		public string Description { get; set; }

		public bool UpdateOnly { get; set; }

		public event EventHandler CommandExecute;

		public void Execute()
		{
			if (CommandExecute != null) CommandExecute(this, EventArgs.Empty);
		}
	}

	public class WKUserControl : UserControl { }

	public class WKSplitter : Splitter { }

	/// <summary>A tab control that draws its own captions and can disable single tabs.</summary>
	public class WKTabControl : TabControl
	{
		private readonly HashSet<int> desabilitadas = new HashSet<int>();

		public void EnableTab(int indice, bool habilitar)
		{
			if (habilitar) desabilitadas.Remove(indice); else desabilitadas.Add(indice);
			if (!habilitar && SelectedIndex == indice) SelectedIndex = 0;
			Invalidate();
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			e.Cancel = desabilitadas.Contains(e.TabPageIndex);
			base.OnSelecting(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds,
				desabilitadas.Contains(e.Index) ? SystemColors.GrayText : SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	/// <summary>A box for a decimal value, typed and shown as in Brazil.</summary>
	public class WKValorTextBox : TextBox
	{
		public byte CasasDecimais { get; set; }

		public int MaximoInteiros { get; set; }

		public TipoValor TipoValor { get; set; }

		public decimal Valor
		{
			get
			{
				decimal valor;
				return decimal.TryParse(Text, System.Globalization.NumberStyles.Number, StringHelper.Cultura, out valor) ? valor : 0;
			}
			set { Text = value.ToString("N" + CasasDecimais, StringHelper.Cultura); }
		}

		protected override void OnLeave(EventArgs e)
		{
			Valor = Valor;
			base.OnLeave(e);
		}
	}

	public enum TipoHoraTextBox { hh_mm, hhh_mm }

	/// <summary>A masked box for hours and minutes.</summary>
	public class HoraTextBox : MaskedTextBox
	{
		public TipoHoraTextBox Tipo { get; set; }

		public Hora HoraValue
		{
			get
			{
				// Unfilled places read as the prompt, so a prompt of 0 reads as a zero (Mono resets this with the mask).
				TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
				return Hora.Parse(Text.Length == 0 ? "0:0" : Text);
			}
			set { Text = value.ToString(); }
		}
	}

	public static class ControlHelper
	{
		/// <summary>The control's own key under HKEY_CURRENT_USER (Mono keeps the registry in a file).</summary>
		public static RegistryKey GetControlRegistryKey(Control control)
		{
			return Registry.CurrentUser.CreateSubKey(@"Software\ELDETEC\Radar\" + control.GetType().FullName);
		}
	}

	public class GridStyleInfo
	{
		public string Text { get; set; }

		public Color TextColor { get; set; }
	}

	public class LoadCellStyleEventArgs : EventArgs
	{
		public object DataSource { get; internal set; }

		public WKGridColumn Column { get; internal set; }

		public GridStyleInfo Style { get; internal set; }
	}

	public delegate void LoadCellStyleEventHandler(object sender, LoadCellStyleEventArgs e);

	public class WKGridColumn : DataGridViewTextBoxColumn
	{
		public WKGridColumn() { SortMode = DataGridViewColumnSortMode.NotSortable; }

		public int DefaultWidth { get { return Width; } set { Width = value; } }

		public string MappingName { get; set; }

		public string Text { get { return HeaderText; } set { HeaderText = value; } }

		public GridHorizontalAlignment HorizontalAlignment
		{
			set { DefaultCellStyle.Alignment = value == GridHorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : value == GridHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft; }
		}
	}

	/// <summary>
	/// Lists the editor's records, a row each: mapped columns by property, the others through
	/// LoadCellStyle. Picking a row shows its record in the editor.
	/// </summary>
	public class WKGrid : DataGridView
	{
		private RadarRegistroEditor editor;

		public WKGrid()
		{
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			Selections = new GridSelections(this);
		}

		public event LoadCellStyleEventHandler LoadCellStyle;

		public GridSelections Selections { get; private set; }

		public RadarRegistroEditor Editor
		{
			get { return editor; }
			set
			{
				editor = value;
				editor.ListaAlterada += delegate { Reload(); };
			}
		}

		private IList Lista { get { return editor == null || editor.DataSource == null ? new object[0] : (IList)editor.DataSource; } }

		/// <summary>Fills the rows again from the editor's list.</summary>
		public void Reload()
		{
			Rows.Clear();
			foreach (object registro in Lista)
			{
				DataGridViewRow row = Rows[Rows.Add()];
				row.Tag = registro;
				foreach (WKGridColumn coluna in Columns)
				{
					GridStyleInfo style = new GridStyleInfo { TextColor = ForeColor };
					if (coluna.MappingName != null)
						style.Text = Convert.ToString(registro.GetType().GetProperty(coluna.MappingName).GetValue(registro, null));
					if (LoadCellStyle != null)
						LoadCellStyle(this, new LoadCellStyleEventArgs { DataSource = registro, Column = coluna, Style = style });
					row.Cells[coluna.Index].Value = style.Text;
					row.Cells[coluna.Index].Style.ForeColor = style.TextColor;
				}
			}
			ClearSelection();
			if (editor != null && editor.StatusBar != null)
				editor.StatusBar.Text = string.Format("{0} registro(s)", Rows.Count);
		}

		/// <summary>No row is picked until the user picks one.</summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			ClearSelection();
		}

		/// <summary>A row that the user picks, by mouse or by the arrow keys, is shown in the editor.</summary>
		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.RowIndex >= 0)
				Mostra(Rows[e.RowIndex]);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && CurrentRow != null)
				Mostra(CurrentRow);
		}

		private void Mostra(DataGridViewRow row)
		{
			if (editor != null) editor.Mostra(row.Tag);
		}

		/// <summary>One checked item a column; clicking one shows or hides the column.</summary>
		public void AdicionaMenuConfiguracao(MenuItem menu)
		{
			foreach (WKGridColumn coluna in Columns)
			{
				WKGridColumn esta = coluna;
				MenuItem item = new MenuItem(coluna.HeaderText, delegate(object s, EventArgs a)
				{
					esta.Visible = !esta.Visible;
					((MenuItem)s).Checked = esta.Visible;
				});
				item.Checked = coluna.Visible;
				menu.MenuItems.Add(item);
			}
		}

		public class GridSelections
		{
			private readonly WKGrid grid;

			internal GridSelections(WKGrid grid) { this.grid = grid; }

			public void Clear() { grid.ClearSelection(); }
		}
	}

	public enum TipoOrdenacao { Crescente, Decrescente }

	public class AnoSelecionadoEventArgs : EventArgs
	{
		public AnoSelecionadoEventArgs(int ano) { Ano = ano; }

		public int Ano { get; private set; }
	}

	public delegate void DataTreeViewAnoEventHandler(object sender, AnoSelecionadoEventArgs e);

	/// <summary>A tree with one root; picking the root raises SelecionouElementoRaiz, another node OnSelecionou.</summary>
	public class DataTreeView : TreeView
	{
		public DataTreeView()
		{
			RadarInstance.AbriuEmpresa += AbriuEmpresa;
			RadarInstance.FechouEmpresa += FechouEmpresa;
		}

		public event TreeViewEventHandler SelecionouElementoRaiz;

		private void AbriuEmpresa(object sender, EmpresaEventArgs e) { Carrega(e.Empresa); }

		private void FechouEmpresa(object sender, EmpresaEventArgs e) { Nodes.Clear(); }

		/// <summary>Fills the tree from the company just opened.</summary>
		protected virtual void Carrega(Empresa empresa) { }

		protected override void Dispose(bool disposing)
		{
			RadarInstance.AbriuEmpresa -= AbriuEmpresa;
			RadarInstance.FechouEmpresa -= FechouEmpresa;
			base.Dispose(disposing);
		}

		public string RootName { get; set; }

		protected TreeNode NovaRaiz(string texto)
		{
			Nodes.Clear();
			TreeNode raiz = Nodes.Add(RootName ?? texto);
			raiz.Expand();
			return raiz;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (e.Node.Parent == null)
			{
				if (SelecionouElementoRaiz != null) SelecionouElementoRaiz(this, e);
			}
			else
				OnSelecionou(e.Node);
		}

		protected virtual void OnSelecionou(TreeNode node) { }
	}
}
