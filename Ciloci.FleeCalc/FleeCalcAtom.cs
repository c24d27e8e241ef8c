/*
 * Represents one named cell in a Flee CalculationEngine, reached through the cell's own
 * ExpressionContext. A cell gets content either as an entered value or as a formula. An entered
 * value is pushed into the context's variables, and a formula is compiled; either path then calls
 * Recalculate with the cell's name. After a formula is set, the cell caches the computed value, a
 * type category mapped from the variable's .NET type, and the engine's dependents and precedents
 * for that name.
 */
using System;
using System.Collections.Specialized;
using Ciloci.Flee;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for Atom object. Defines extensions to Atom object
	/// </summary>
	public class FleeCalcAtom
	{
		#region Property declarations
        /// <summary>
        /// Only written by the Empty getter, which recomputes it on every read, so it carries no
        /// state between reads.
        /// </summary>
        private bool m_empty;
        private string m_entervalue;
        private string m_formula;
        private StringCollection m_formuladeps;
        private StringCollection m_formularefs;
        private string m_name;
        /// <summary>
        /// Stays inaValEmpty (0, the default) until a formula is set; EnterValue does not change
        /// it.
        /// </summary>
        private FleeValueType m_returntype;
        private object m_value;

        private IDynamicExpression m_exp;
        private ExpressionContext  m_context;

        #endregion

        #region Constructors for Atom object
		/// <summary>
		/// FleeCalcAtoms gives each atom its own context, whose CalculationEngine is the shared
		/// engine and whose ExpressionName is the atom's name; every later formula and value goes
		/// through this context.
		/// </summary>
		public FleeCalcAtom(string name, ExpressionContext context)
		{
            m_name = name;
            m_context = context;

            m_value = null;
            m_formula = null;
		}
		#endregion
		
		#region Atom methods

		/// <summary>
		/// Only these three fields are reset; the engine variable, compiled expression, return type
		/// and dependency lists keep what they had.
		/// </summary>
		public void Clear()
		{
			m_formula = null;
			m_entervalue = null;
			m_value = null;
		}

		#endregion

		#region Atom properties

		public bool Empty
		{
			get 
			{
                // A cell given content through EnterValue has formula "" rather than null, so it
                // is not empty even when the entered value is null.
                if (m_formula == null && m_value == null)
                {
                    m_empty = true;
                }
                else
                {
                    m_empty = false;
                }
                return m_empty;
			}
		}
		public string EnterValue
		{
			get { return m_entervalue; }
			set { 
                m_entervalue = value; 
                m_value = value;
                // Setting the field rather than the Formula property means no expression is
                // compiled, and "" instead of null keeps Empty false.
                m_formula = "";

                // The variable must hold the new value before Recalculate is called with the
                // cell's name, so the engine works from it.
                m_context.Variables.SetVariableValue(m_name, m_value);
                m_context.CalculationEngine.Recalculate(m_name);
            }
		}
		public string Formula
		{
			get { return m_formula; }
			set {
                try
                {
                    // The text is stored before compiling, so if compiling fails, Formula returns
                    // the new text while the expression, value and type remain from the previous
                    // formula.
                    m_formula = value;
                    m_exp = CreateExpression(m_formula, m_context);
                    m_context.CalculationEngine.Recalculate(m_name);
                    // Read only after Recalculate, so it is the freshly computed result, taken
                    // from the context variables under the cell's name.
                    m_value = m_exp.Context.Variables.GetVariableValue(m_name);
                          
                    Type retType = m_exp.Context.Variables.GetVariableType(m_name);

                    // For example, a variable type of double gives inaValNumber, and bool gives
                    // InaValBool.
                    m_returntype = GetReturnType(retType);

                    // Both lists are built as new collections on each set, so a caller holding an
                    // old FormulaDeps sees no change; they stay null until the first formula.
                    string[] deps = m_context.CalculationEngine.GetDependents(m_name);
                    m_formuladeps = new StringCollection();
                    m_formuladeps.AddRange(deps);

                    string[] refs = m_context.CalculationEngine.GetPrecedents(m_name);
                    m_formularefs = new StringCollection();
                    m_formularefs.AddRange(refs);
                }
                catch (Exception ex)
                {
                    // Any failure from compiling, recalculating or lookup becomes an
                    // InaCalcException carrying only the original message; the original exception
                    // is not attached as inner.
                    throw new InaCalcException(ex.Message, "Zenrevex.InaCalc.Atom.Formula");
                }
            }
		}
		public StringCollection FormulaDeps
		{
			get	{ return m_formuladeps; }
		}
		public StringCollection FormulaRefs
		{
			get	{ return m_formularefs; }
		}
		public string Name
		{
			get { return m_name; }
		}
        public FleeValueType ReturnType
        {
            get { return m_returntype; }
        }

        public object Value
		{
			get { return m_value; }
			// Writing Value changes only the cached field; it neither updates the engine variable
			// nor recalculates, and the next Formula set overwrites it.
			set { m_value = value; }
		}
		#endregion

		#region Atom functions

        private IDynamicExpression CreateExpression(string expression, ExpressionContext context)
        { 
            return ExpressionFactory.CreateDynamic(expression, context);
        }

        /// <summary>
        /// Tests run in order and the first match wins: byte is caught by the first test and
        /// reported as text, the other listed numeric types as number, null and nullable types such
        /// as int? as empty, and any other type, for example object, as error.
        /// </summary>
        private FleeValueType GetReturnType(Type rType)
        {
            FleeValueType rValue = FleeValueType.inaValEmpty;

            if (rType == typeof(byte)) 
            { 
                rValue = FleeValueType.InaValText;
            }
            else if ( 
                rType == typeof(int) || 
                rType == typeof(double) || 
                rType == typeof(short) || 
                rType == typeof(ushort) || 
                rType == typeof(uint) || 
                rType == typeof(long) ||
                rType == typeof(ulong) || 
                rType == typeof(decimal) ||
                rType == typeof(float) 
                )
            { 
                rValue = FleeValueType.inaValNumber; 
            }
            else if (rType == typeof(bool))         
            { 
                rValue = FleeValueType.InaValBool;   
            }
            else if (rType == typeof(DateTime))     
            { 
                rValue = FleeValueType.InaValDate;   
            }
            else if (
                rType == typeof(string) || 
                rType == typeof(Byte) || 
                rType == typeof(char)
               ) 
            { 
                rValue = FleeValueType.InaValText; 
            }
            else if (rType == null || Nullable.GetUnderlyingType(rType) != null) 
            { 
                rValue = FleeValueType.inaValEmpty;  
            }
            else                                    
            { 
                rValue = FleeValueType.InaValError;  
            }
            return rValue;
        }
		#endregion
	}
}
