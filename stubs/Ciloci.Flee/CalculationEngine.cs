// Stand-in for the Ciloci.Flee expression library, which no registry serves: only the members
// that this project calls. It holds named cells, each a formula or an entered value, and
// recalculates the cells that read a changed one; Flee 2.0.0 evaluates the formulas.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ciloci.Flee
{
	/// <summary>
	/// Named cells whose formulas read each other by name.
	/// </summary>
	public class CalculationEngine
	{
		#region Property declarations

		private Dictionary<string, DynamicExpression> m_formulas = new Dictionary<string, DynamicExpression>();
		private Dictionary<string, object> m_values = new Dictionary<string, object>();

		#endregion

		#region Methods

		/// <summary>
		/// The cell's formula, or null where it has none.
		/// </summary>
		public IExpression GetExpression(string name)
		{
			DynamicExpression formula;
			m_formulas.TryGetValue(name, out formula);
			return formula;
		}

		/// <summary>
		/// The cells that the formula of name reads.
		/// </summary>
		public string[] GetPrecedents(string name)
		{
			DynamicExpression formula;
			return m_formulas.TryGetValue(name, out formula) ? formula.References : new string[0];
		}

		/// <summary>
		/// The cells whose formulas read name.
		/// </summary>
		public string[] GetDependents(string name)
		{
			return m_formulas.Keys.Where(cell => GetPrecedents(cell).Contains(name)).ToArray();
		}

		/// <summary>
		/// Evaluates the formula of name, then every cell that reads it, directly or through
		/// others, each after the cells it reads. The empty name recalculates every cell.
		/// </summary>
		public void Recalculate(string name)
		{
			List<string> cells = new List<string>();
			if (name.Length == 0) cells.AddRange(m_formulas.Keys);
			else AddWithDependents(name, cells);

			List<string> order = new List<string>();
			foreach (string cell in cells) AddInOrder(cell, cells, order);

			foreach (string cell in order)
			{
				DynamicExpression formula;
				if (m_formulas.TryGetValue(cell, out formula))
				{
					formula.Recompile();
					m_values[cell] = formula.Evaluate();
				}
			}
		}

		public void Clear()
		{
			m_formulas.Clear();
			m_values.Clear();
		}

		#endregion

		#region Cells

		internal object GetValue(string name)
		{
			object value;
			m_values.TryGetValue(name, out value);
			return value;
		}

		/// <summary>
		/// The type of the cell's value, or null for an unknown cell.
		/// </summary>
		internal Type GetValueType(string name)
		{
			object value = GetValue(name);
			return value == null ? null : value.GetType();
		}

		/// <summary>
		/// An entered value replaces the cell's formula.
		/// </summary>
		internal void SetValue(string name, object value)
		{
			m_formulas.Remove(name);
			m_values[name] = value;
		}

		/// <summary>
		/// A formula that would read its own cell, directly or through others, is refused and the
		/// cell keeps its old formula.
		/// </summary>
		internal void SetFormula(string name, DynamicExpression formula)
		{
			if (formula.References.Any(cell => Reads(cell, name)))
			{
				throw new InvalidOperationException("Circular reference: the formula of '" + name + "' reads '" + name + "'");
			}
			m_formulas[name] = formula;
		}

		private bool Reads(string cell, string name)
		{
			return cell == name || GetPrecedents(cell).Any(precedent => Reads(precedent, name));
		}

		private void AddWithDependents(string name, List<string> cells)
		{
			if (cells.Contains(name)) return;
			cells.Add(name);
			foreach (string dependent in GetDependents(name)) AddWithDependents(dependent, cells);
		}

		private void AddInOrder(string name, List<string> cells, List<string> order)
		{
			if (order.Contains(name)) return;
			foreach (string precedent in GetPrecedents(name))
			{
				if (cells.Contains(precedent)) AddInOrder(precedent, cells, order);
			}
			order.Add(name);
		}

		#endregion
	}
}
