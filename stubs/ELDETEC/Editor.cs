// Stand-in for the in-house ELDETEC framework: the record editor behind a data form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ELDETEC.Radar.Windows
{
	/// <summary>A record as it was (Inicial) and as it is being edited (Editado).</summary>
	public class Registro
	{
		public Registro(object inicial, object editado)
		{
			Inicial = inicial;
			Editado = editado;
		}

		public object Inicial { get; private set; }

		public object Editado { get; private set; }
	}

	public class RegistroCollection : List<Registro>
	{
		public object[] GetIniciais() { return this.Select(r => r.Inicial).ToArray(); }

		public object[] GetEditados() { return this.Select(r => r.Editado).ToArray(); }
	}

	public class RegistroEventArgs : EventArgs
	{
		public RegistroEventArgs(RegistroCollection registros) { Registros = registros; }

		public RegistroCollection Registros { get; private set; }
	}

	public delegate void RegistroEventHandler(object sender, RegistroEventArgs e);

	/// <summary>The type of record that an editor's inclusion starts.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RegistroTypeAttribute : Attribute
	{
		public RegistroTypeAttribute(Type type) { Type = type; }

		public Type Type { get; private set; }
	}

	/// <summary>Counts of what the form did, for the productivity log.</summary>
	public static class RadarDataFormRegistroEditor
	{
		public static int QtdInclusoes { get; private set; }

		public static int QtdAlteracoes { get; private set; }

		public static void IncrementaQtdInclusoes() { QtdInclusoes++; }

		public static void IncrementaQtdAlteracoes() { QtdAlteracoes++; }
	}

	/// <summary>
	/// Keeps the selected records and raises the events through which a form shows, recovers,
	/// saves and deletes them.
	/// </summary>
	public class RadarRegistroEditor : Component
	{
		public RadarRegistroEditor()
		{
			Selecionados = new RegistroCollection();
		}

		public event RegistroEventHandler MostraRegistros;
		public event RegistroEventHandler RecuperaRegistros;
		public event RegistroEventHandler GravaRegistros;
		public event RegistroEventHandler RegistrosGravados;
		public event RegistroEventHandler ExcluiRegistros;
		public event RegistroEventHandler RegistrosExcluidos;
		/// <summary>Raised after a save or a delete, for the grid to reload.</summary>
		public event EventHandler ListaAlterada;

		public virtual object DataSource { get { return null; } }

		public RegistroCollection Selecionados { get; private set; }

		public bool EmInclusao { get; private set; }

		public StatusBar StatusBar { get; set; }

		private void Dispara(RegistroEventHandler evento, RegistroCollection registros)
		{
			if (evento != null) evento(this, new RegistroEventArgs(registros));
		}

		private void Seleciona(object inicial, object editado, bool inclusao)
		{
			Selecionados = new RegistroCollection { new Registro(inicial, editado) };
			EmInclusao = inclusao;
			Dispara(MostraRegistros, Selecionados);
		}

		/// <summary>Starts a new record of the editor's RegistroType.</summary>
		public void OnInclusao()
		{
			Type tipo = ((RegistroTypeAttribute)Attribute.GetCustomAttribute(GetType(), typeof(RegistroTypeAttribute))).Type;
			Seleciona(Activator.CreateInstance(tipo), Activator.CreateInstance(tipo), true);
		}

		/// <summary>Shows a record of the list: the record itself and a copy to edit.</summary>
		public void Mostra(object registro)
		{
			Seleciona(registro, ((ICloneable)registro).Clone(), false);
		}

		/// <summary>Shows the selected record again as it was.</summary>
		public void Limpa()
		{
			if (EmInclusao || Selecionados.Count == 0) OnInclusao(); else Mostra(Selecionados[0].Inicial);
		}

		public void Recupera()
		{
			Dispara(RecuperaRegistros, Selecionados);
		}

		/// <summary>Raises the action's two events on a copy of the selection, then has the list reloaded.</summary>
		private void Dispara(RegistroEventHandler acao, RegistroEventHandler feita)
		{
			RegistroCollection registros = new RegistroCollection();
			registros.AddRange(Selecionados);
			Dispara(acao, registros);
			Dispara(feita, registros);
			if (ListaAlterada != null) ListaAlterada(this, EventArgs.Empty);
		}

		public virtual bool Grava()
		{
			Dispara(GravaRegistros, RegistrosGravados);
			return true;
		}

		public virtual bool Exclui()
		{
			Dispara(ExcluiRegistros, RegistrosExcluidos);
			OnInclusao();
			return true;
		}
	}
}
