// Stand-in for the Ciloci.Flee expression library, which no registry serves: only the members
// that this project calls. Variables are Flee 2.0.0's, or a CalculationEngine's cells.
using System;
using FleeTypes = Flee.PublicTypes;

namespace Ciloci.Flee
{
	/// <summary>
	/// The variables of a context. In a context tied to a CalculationEngine they are the
	/// engine's cells, so a formula reads another cell by its name.
	/// </summary>
	public class VariableCollection
	{
		private ExpressionContext m_owner;
		private FleeTypes.VariableCollection m_variables;

		internal VariableCollection(ExpressionContext owner, FleeTypes.VariableCollection variables)
		{
			m_owner = owner;
			m_variables = variables;
			// Names that the context does not define are answered by the engine's cells.
			m_variables.ResolveVariableType += delegate(object sender, FleeTypes.ResolveVariableTypeEventArgs e)
			{
				if (Engine != null) e.VariableType = Engine.GetValueType(e.VariableName);
			};
			m_variables.ResolveVariableValue += delegate(object sender, FleeTypes.ResolveVariableValueEventArgs e)
			{
				if (Engine != null) e.VariableValue = Engine.GetValue(e.VariableName);
			};
		}

		private CalculationEngine Engine
		{
			get { return m_owner.CalculationEngine; }
		}

		public object this[string name]
		{
			set { SetVariableValue(name, value); }
		}

		/// <summary>
		/// In a context tied to an engine, the value replaces the cell's formula.
		/// </summary>
		public void SetVariableValue(string name, object value)
		{
			if (Engine == null) m_variables[name] = value;
			else Engine.SetValue(name, value);
		}

		public object GetVariableValue(string name)
		{
			return Engine == null ? m_variables[name] : Engine.GetValue(name);
		}

		public Type GetVariableType(string name)
		{
			return Engine == null ? m_variables.GetVariableType(name) : Engine.GetValueType(name);
		}
	}
}
