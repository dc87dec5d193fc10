// Stand-in for the in-house ELDETEC framework: the validators of a data form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ELDETEC.Radar;

namespace ELDETEC.Windows.Forms.Validators
{
	/// <summary>Runs the enabled validators of a form; the first that fails shows its message.</summary>
	public class FormValidator : Component
	{
		private readonly List<Validator> validators = new List<Validator>();

		public Modulo Modulo { get; set; }

		public void Add(Validator validator) { validators.Add(validator); }

		public bool IsValid
		{
			get
			{
				Validator falhou = validators.FirstOrDefault(v => v.Enabled && !v.Valida());
				if (falhou == null)
					return true;
				MessageBox.Show(falhou.ErrorMessage, "Radar Folha", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (falhou.ControlToValidate != null) falhou.ControlToValidate.Focus();
				return false;
			}
		}
	}

	public abstract class Validator : Component
	{
		protected Validator() { Enabled = true; }

		public Control ControlToValidate { get; set; }

		public string ErrorMessage { get; set; }

		public bool Enabled { get; set; }

		public FormValidator FormValidator { set { value.Add(this); } }

		public abstract bool Valida();
	}

	/// <summary>A text that is not blank, or a list with an item chosen.</summary>
	public class RequiredFieldValidator : Validator
	{
		public override bool Valida()
		{
			ListControl lista = ControlToValidate as ListControl;
			return lista != null ? lista.SelectedIndex >= 0 : ControlToValidate.Text.Trim().Length > 0;
		}
	}

	/// <summary>Valid when its condition holds.</summary>
	public class CustomValidator : Validator
	{
		public Func<bool> Condicao { get; set; }

		public override bool Valida() { return Condicao(); }
	}
}
