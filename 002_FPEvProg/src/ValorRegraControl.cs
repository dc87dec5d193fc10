/*
 * A user control that edits one rule value as money, percentage, days, hours or nothing. Two
 * editors fill the same area, a numeric box and an hour box, and only one is visible at a time.
 * Each To* method picks the visible editor, resets the other, sets decimals and MaximoInteiros,
 * records the kind in tipoValorRegra and refreshes the optional description label. Valor goes
 * through GetValor and SetValor, which use the hour box in Horas mode (converting between decimal
 * and Hora) and the numeric box otherwise. Entering the control or left-clicking the numeric box
 * focuses whichever editor is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELDETEC.Windows.Forms;
using ELDETEC.Radar.Folha.Objetos;
using ELDETEC.Radar.Windows;
using ELDETEC;

namespace FPEvProg
{
    public class ValorRegraControl : WKUserControl
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Current kind of value; it decides which editor Valor reads and writes and which label
        /// text is shown. It holds the enum's default until a To* method is called.
        /// </summary>
        private TipoValorRegra tipoValorRegra;
        private Label descricaoLabel;
        private WKValorTextBox wkValorTextBox;
        private HoraTextBox horaTextBox;

        public TipoValorRegra TipoValor
        {
            get
            {
                return this.tipoValorRegra;
            }
        }

        /// <summary>
        /// Optional; when it is null, every label update is skipped.
        /// </summary>
        [DefaultValue(null)]
        [Description("O Label que fica à direita do ValorRegraControl, mostrando o tipo de valor que é mostrado nele.")]
        public Label DescricaoLabel
        {
            get { return this.descricaoLabel; }
            set { this.descricaoLabel = value; }
        }

        /// <summary>
        /// In Horas mode the decimal is converted to and from the hour box's Hora; otherwise it is
        /// the numeric box's value.
        /// </summary>
        public decimal Valor
        {
            get
            {
                return this.GetValor();
            }
            set
            {
                this.SetValor(value);
            }
        }

        private void InitializeComponent()
        {
            this.wkValorTextBox = new WKValorTextBox();
            this.horaTextBox = new HoraTextBox();
            this.SuspendLayout();
            // 
            // wkValorTextBox
            // 
            this.wkValorTextBox.CasasDecimais = ((byte)(2));
            this.wkValorTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wkValorTextBox.Location = new System.Drawing.Point(0, 0);
            this.wkValorTextBox.MaximoInteiros = 14;
            this.wkValorTextBox.MaxLength = 28;
            this.wkValorTextBox.Name = "wkValorTextBox";
            this.wkValorTextBox.Size = new System.Drawing.Size(110, 20);
            this.wkValorTextBox.TabIndex = 0;
            this.wkValorTextBox.Text = "0,00";
            this.wkValorTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.wkValorTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wkValorTextBox_MouseDown);
            // 
            // horaTextBox
            // 
            this.horaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horaTextBox.Location = new System.Drawing.Point(0, 0);
            this.horaTextBox.Mask = "000:00";
            this.horaTextBox.Name = "horaTextBox";
            this.horaTextBox.PromptChar = '0';
            this.horaTextBox.Size = new System.Drawing.Size(110, 20);
            this.horaTextBox.TabIndex = 1;
            this.horaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.horaTextBox.Tipo = ELDETEC.Windows.Forms.TipoHoraTextBox.hhh_mm;
            // 
            // ValorRegraControl
            // 
            this.Controls.Add(this.horaTextBox);
            this.Controls.Add(this.wkValorTextBox);
            this.Name = "ValorRegraControl";
            this.Size = new System.Drawing.Size(110, 23);
            this.Enter += new System.EventHandler(this.ValorRegraControl_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ValorRegraControl()
        {
            if (!DesignMode)
            {
                this.InitializeComponent();
                // The inner assignment yields true, so the numeric box is shown and the hour box
                // hidden; each To* method uses the same idiom.
                this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
                this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Monetario;
            }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            System.GC.Collect(System.GC.MaxGeneration);
        }

        public void ToHoras()
        {
            // Switches to hours mode starting at the minimum Hora.
            this.ToHoras(ELDETEC.Hora.MinValue);
        }

        public void ToHoras(decimal hora)
        {
            this.ToHoras(ELDETEC.Conversao.ParaHora(hora));
        }

        /// <summary>
        /// Zeroes and hides the numeric box, shows the hour box with the given time, then records
        /// Horas so Valor routes to the hour box.
        /// </summary>
        public void ToHoras(ELDETEC.Hora hora)
        {
            this.wkValorTextBox.Text = "0,00";
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = false);
            this.horaTextBox.HoraValue = hora;
            this.tipoValorRegra = TipoValorRegra.Horas;
            this.UpdateLabelText();
        }

        public void ToDias()
        {
            this.ToDias(0);
        }

        /// <summary>
        /// Leaves the numeric box's TipoValor as the previous mode set it; only decimals, value and
        /// MaximoInteiros 4 change.
        /// </summary>
        public void ToDias(decimal dias)
        {
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = dias;
            this.horaTextBox.HoraValue = Hora.MinValue;
            this.tipoValorRegra = TipoValorRegra.Dias;
            this.wkValorTextBox.MaximoInteiros = 4;
            this.UpdateLabelText();
        }

        public void ToPercentual()
        {
            this.ToPercentual(0);
        }

        /// <summary>
        /// Percentual formatting with two decimals and MaximoInteiros 10; the hour box is reset to
        /// its minimum.
        /// </summary>
        public void ToPercentual(decimal percentual)
        {
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Percentual;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = percentual;
            this.horaTextBox.HoraValue = Hora.MinValue;
            this.tipoValorRegra = TipoValorRegra.Percentual;
            this.wkValorTextBox.MaximoInteiros = 10;
            this.UpdateLabelText();
        }

        public void ToValor()
        {
            this.ToValor(0);
        }

        /// <summary>
        /// Monetary formatting, two decimals, MaximoInteiros 10.
        /// </summary>
        public void ToValor(decimal valor)
        {
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Monetario;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = valor;
            this.horaTextBox.HoraValue = Hora.MinValue;
            this.tipoValorRegra = TipoValorRegra.Valor;
            this.wkValorTextBox.MaximoInteiros = 10;
            this.UpdateLabelText();
        }

        /// <summary>
        /// Like ToValor but with MaximoInteiros 3, and it writes "valor" to the label directly, so
        /// an override of UpdateLabelText is not called here.
        /// </summary>
        public void ToValorComoHoras(decimal valor)
        {
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Monetario;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.Valor = valor;
            this.wkValorTextBox.MaximoInteiros = 3;
            this.horaTextBox.HoraValue = Hora.MinValue;
            this.tipoValorRegra = TipoValorRegra.Valor;
            if (this.descricaoLabel != null)
                this.descricaoLabel.Text = "valor";
        }

        /// <summary>
        /// MaximoInteiros is set to 0 before the value is zeroed; the label ends up empty.
        /// </summary>
        public void ToNenhum()
        {
            this.horaTextBox.Visible = !(this.wkValorTextBox.Visible = true);
            this.wkValorTextBox.TipoValor = ELDETEC.TipoValor.Monetario;
            this.wkValorTextBox.CasasDecimais = 2;
            this.wkValorTextBox.MaximoInteiros = 0;
            this.wkValorTextBox.Valor = 0;
            this.horaTextBox.HoraValue = Hora.MinValue;
            this.tipoValorRegra = TipoValorRegra.Nenhum;
            this.UpdateLabelText();
        }

        /// <summary>
        /// In Horas mode only the hour box changes and the numeric box keeps its value.
        /// </summary>
        private void SetValor(decimal valor)
        {
            if (this.tipoValorRegra == TipoValorRegra.Horas)
            {
                this.horaTextBox.HoraValue = ELDETEC.Conversao.ParaHora(valor);
                return;
            }
            this.wkValorTextBox.Valor = valor;
        }

        /// <summary>
        /// Mirrors SetValor, so a value written in one mode reads back from the same editor.
        /// </summary>
        private decimal GetValor()
        {
            if (this.tipoValorRegra == TipoValorRegra.Horas)
            {
                return ELDETEC.Conversao.ParaDecimal(this.horaTextBox.HoraValue);
            }
            return this.wkValorTextBox.Valor;
        }

        /// <summary>
        /// Hands focus to the visible editor through a new DataForm's SetFocusIn.
        /// </summary>
        private void ValorRegraControl_Enter(object sender, EventArgs e)
        {
            if (horaTextBox.Visible)
                (new DataForm()).SetFocusIn(horaTextBox);
            else
                (new DataForm()).SetFocusIn(wkValorTextBox);
        }

        /// <summary>
        /// Only left clicks redirect focus; other buttons keep the default behaviour.
        /// </summary>
        private void wkValorTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (horaTextBox.Visible)
                    (new DataForm()).SetFocusIn(horaTextBox);
                else
                    (new DataForm()).SetFocusIn(wkValorTextBox);
            }
        }

        /// <summary>
        /// Maps the kind to the label text, and Nenhum or any other value clears it. Being virtual,
        /// subclasses can replace these texts.
        /// </summary>
        protected virtual void UpdateLabelText()
        {
            if (this.descricaoLabel != null)
            {
                if (this.tipoValorRegra == TipoValorRegra.Valor)
                {
                    this.descricaoLabel.Text = "valor";
                }
                else if (this.tipoValorRegra == TipoValorRegra.Horas)
                {
                    this.descricaoLabel.Text = "horas";
                }
                else if (this.tipoValorRegra == TipoValorRegra.Percentual)
                {
                    this.descricaoLabel.Text = "perc.";
                }
                else if (this.tipoValorRegra == TipoValorRegra.Dias)
                {
                    this.descricaoLabel.Text = "dias";
                }
                else
                {
                    this.descricaoLabel.Text = string.Empty;
                }
            }
        }
    }
}
