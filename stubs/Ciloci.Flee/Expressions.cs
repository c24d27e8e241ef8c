// Stand-in for the Ciloci.Flee expression library, which no registry serves: only the members
// that this project calls. The compiled expression is Flee 2.0.0's.
using FleeTypes = Flee.PublicTypes;

namespace Ciloci.Flee
{
	/// <summary>
	/// A compiled expression.
	/// </summary>
	public interface IExpression
	{
		ExpressionContext Context { get; }
	}

	/// <summary>
	/// A compiled expression whose result is an object.
	/// </summary>
	public interface IDynamicExpression : IExpression
	{
		object Evaluate();
	}

	internal class DynamicExpression : IDynamicExpression
	{
		private ExpressionContext m_context;
		private string m_text;
		private FleeTypes.IDynamicExpression m_expression;

		public DynamicExpression(ExpressionContext context, string text)
		{
			m_context = context;
			m_text = text;
			m_expression = context.Compile(text);
		}

		public ExpressionContext Context
		{
			get { return m_context; }
		}

		/// <summary>
		/// The names that the expression reads.
		/// </summary>
		public string[] References
		{
			get { return m_expression.Info.GetReferencedVariables(); }
		}

		public object Evaluate()
		{
			return m_expression.Evaluate();
		}

		/// <summary>
		/// Compiles the text again, so that the types of the names it reads are taken anew.
		/// </summary>
		public void Recompile()
		{
			m_expression = m_context.Compile(m_text);
		}
	}
}
