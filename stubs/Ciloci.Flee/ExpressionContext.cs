// Stand-in for the Ciloci.Flee expression library, which no registry serves: only the members
// that this project calls. Parsing, compiling and evaluating are handed on to the NuGet package
// Flee 2.0.0; a context tied to a CalculationEngine reads and writes the engine's cells.
using FleeTypes = Flee.PublicTypes;

namespace Ciloci.Flee
{
	/// <summary>
	/// Holds the imports and variables that an expression is compiled against.
	/// </summary>
	public class ExpressionContext
	{
		#region Property declarations

		private FleeTypes.ExpressionContext m_context = new FleeTypes.ExpressionContext();
		private VariableCollection m_variables;
		private CalculationEngine m_calculationEngine;
		private string m_expressionName;

		#endregion

		#region Constructors

		public ExpressionContext()
		{
			m_variables = new VariableCollection(this, m_context.Variables);
		}

		#endregion

		#region Properties

		/// <summary>
		/// When set, the context's variables are the engine's cells.
		/// </summary>
		public CalculationEngine CalculationEngine
		{
			get { return m_calculationEngine; }
			set { m_calculationEngine = value; }
		}
		/// <summary>
		/// With CalculationEngine set, compiling registers the expression as the formula of the
		/// cell of this name.
		/// </summary>
		public string ExpressionName
		{
			get { return m_expressionName; }
			set { m_expressionName = value; }
		}
		public FleeTypes.ExpressionImports Imports
		{
			get { return m_context.Imports; }
		}
		public VariableCollection Variables
		{
			get { return m_variables; }
		}

		#endregion

		#region Methods

		public IDynamicExpression CompileDynamic(string expression)
		{
			DynamicExpression compiled = new DynamicExpression(this, expression);

			if (m_calculationEngine != null && m_expressionName != null)
			{
				m_calculationEngine.SetFormula(m_expressionName, compiled);
			}
			return compiled;
		}

		internal FleeTypes.IDynamicExpression Compile(string expression)
		{
			return m_context.CompileDynamic(expression);
		}

		#endregion
	}

	/// <summary>
	/// Compiles expressions for a context.
	/// </summary>
	public static class ExpressionFactory
	{
		public static IDynamicExpression CreateDynamic(string expression, ExpressionContext context)
		{
			return context.CompileDynamic(expression);
		}
	}
}
