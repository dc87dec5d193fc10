using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The GUI tests share the open company and Application.OpenForms: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Helpers for the GUI tests.</summary>
	public static class Dialogos
	{
		/// <summary>
		/// Runs the action and answers, with the given result, the first modal dialog it opens (under
		/// Mono a MessageBox is a form in Application.OpenForms). Returns the dialog's text: the
		/// message of a MessageBox, the caption of another form; null when none opened.
		/// </summary>
		public static string Responde(Action acao, DialogResult resposta)
		{
			string texto = null;
			List<Form> abertos = Application.OpenForms.Cast<Form>().ToList();
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !abertos.Contains(f));
					if (dialogo == null)
					{
						return;
					}
					timer.Stop();
					FieldInfo mensagem = dialogo.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					texto = mensagem != null ? (string)mensagem.GetValue(dialogo) : dialogo.Text;
					if (resposta == DialogResult.OK && dialogo.AcceptButton != null)
					{
						dialogo.AcceptButton.PerformClick();
					}
					else
					{
						dialogo.DialogResult = resposta;
					}
				};
				timer.Start();
				acao();
			}
			return texto;
		}

		/// <summary>A field of the object by name, private ones too (a form's controls).</summary>
		public static T Campo<T>(object objeto, string nome)
		{
			return (T)objeto.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
		}
	}
}
