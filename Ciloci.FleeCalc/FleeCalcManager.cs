/*
 * Owns one CalculationEngine and the FleeCalcAtoms collection built on it, and offers formula
 * evaluation, full recalculation and engine clearing. Host code supplies behaviour through six
 * events; each On method raises one of them and hands back the handler's result. The symbol,
 * token, culture and function-set properties are plain stored settings that this class never
 * reads.
 */
using System.Collections;
using System.Globalization;
using Ciloci.Flee;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for Manager object.  Manages interaction between expression
	/// script and charting objects.
	/// </summary>
	/// 
	public class FleeCalcManager
	{
		#region Property declarations

		/// <summary>
		/// Built in the constructor on m_calcEngine. The Atoms setter can replace it with a
		/// collection bound to another engine, after which cells use that engine while EvalFormula,
		/// ReCalc and Clear still use m_calcEngine.
		/// </summary>
		FleeCalcAtoms			m_atoms;
		bool					m_autocalc;
		CultureInfo				m_culture;
		FleeFunctionSet			m_funcs;
		bool					m_restrictvariables;
		string					m_symbolDecimalseparator;
		string					m_symbolpercent;
		string					m_symbolnegative;
		string					m_symbollistseparator;
		string					m_symbolpositive;
		string					m_symboltrue;
		string					m_tokendatesymbol;
		string					m_tokenexprqualbegin;
		string					m_tokenexprqualend;
		string					m_tokennumberexp;
		string					m_tokenrefqualbegin;
		string					m_tokenrefqualend;
		string					m_tokenrefqualescape;
		string					m_tokentextqualbegin;
		string					m_tokentextqualend;
		string					m_tokentextqualescape;
		string					m_tokenvaldatequalbegin;
		string					m_tokenvaldatequalend;
		string					m_tokenvaldatequalescape;

		Ciloci.Flee.CalculationEngine m_calcEngine;

		#endregion

		#region Constructors for Manager object

		public FleeCalcManager()
		{
			// The engine is created first because the atoms collection keeps it and hands it to
			// every cell context it creates.
			m_calcEngine = new Ciloci.Flee.CalculationEngine();
			m_atoms = new FleeCalcAtoms(m_calcEngine);
		}
		#endregion

		#region Manager methods

		/// <summary>
		/// Raises the event directly: with no subscriber the event is null and the call throws
		/// NullReferenceException, so handlers must be attached before any On method is called.
		/// </summary>
		public void OnAtomChanged(FleeCalcAtom atom)
		{
			AtomChanged(atom);
		}
		/// <summary>
		/// When several handlers are attached, the returned value is the last handler's result, as
		/// with any multicast delegate.
		/// </summary>
		public object OnEvalCustomFunction(FleeCustomFunction function, ArrayList argTypes)
		{
			return EvalCustomFunction(function, argTypes);
		}
		public FleeValueType OnCheckAtom(string strAtom)
		{
			return CheckAtom(strAtom);
		}
		public virtual FleeValueType OnCheckCustomFunction(FleeCustomFunction function, ArrayList argTypes)
		{
			return CheckCustomFunction(function, argTypes);
		}
		/// <summary>
		/// The culture argument is passed on to the handlers, so a caller sets the culture for one
		/// call.
		/// </summary>
		public void OnConstructCustomFunction(FleeCustomFunction funcs, CultureInfo culture)
		{
			ConstructCustomFunction(funcs, culture);
		}
		public object OnGetAtomValue(string strAtom)
		{
			return GetAtomValue(strAtom);
		}
		#endregion

		#region Manager events

		public delegate void __Delegate_AtomChanged(FleeCalcAtom atom);
		public event __Delegate_AtomChanged AtomChanged;
		public delegate FleeValueType __Delegate_CheckCustomFunction(FleeCustomFunction function, ArrayList argTypes);
		public event __Delegate_CheckCustomFunction CheckCustomFunction;
		public delegate FleeValueType __Delegate_CheckAtom(string strAtom);
		public event __Delegate_CheckAtom CheckAtom;
		public delegate void __Delegate_ConstructCustomFunction(FleeCustomFunction func, CultureInfo culture);
		public event __Delegate_ConstructCustomFunction ConstructCustomFunction;
		public delegate object __Delegate_EvalCustomFunction(FleeCustomFunction function, ArrayList argTypes);
		public event __Delegate_EvalCustomFunction EvalCustomFunction;
		public delegate object __Delegate_GetAtomValue(string strAtom);
		public event __Delegate_GetAtomValue GetAtomValue;

		#endregion

		#region Manager properties

		public FleeCalcAtoms Atoms
		{
			get	{ return m_atoms; }
			set	{ m_atoms = value; }
		}
		/// <summary>
		/// AutoCalc and RestrictVariables default to false, and setting them only stores the flag.
		/// </summary>
		public bool AutoCalc
		{
			get	{ return m_autocalc; }
			set	{ m_autocalc = value; }
		}
		/// <summary>
		/// Stays null until it is set.
		/// </summary>
		public CultureInfo Culture
		{
			get	{ return m_culture; }
			set	{ m_culture = value; }
		}
		public FleeFunctionSet Funcs
		{
			get	{ return m_funcs; }
			set	{ m_funcs = value; }
		}
		public bool RestrictVariables
		{
			get	{ return m_restrictvariables; }
			set	{ m_restrictvariables = value; }
		}
		/// <summary>
		/// Each symbol and token property starts as null and holds whatever is assigned, with no
		/// checking.
		/// </summary>
		public string SymbolDecimalSeparator
		{
			get	{ return m_symbolDecimalseparator; }
			set	{ m_symbolDecimalseparator = value; }
		}
		public string SymbolListSeparator
		{
			get	{ return m_symbollistseparator; }
			set	{ m_symbollistseparator = value; }
		}
		public string SymbolNegative
		{
			get	{ return m_symbolnegative; }
			set	{ m_symbolnegative = value; }
		}
		public string SymbolPercent
		{
			get	{ return m_symbolpercent; }
			set	{ m_symbolpercent = value; }
		}
		public string SymbolPositive
		{
			get	{ return m_symbolpositive; }
			set	{ m_symbolpositive = value; }
		}
		public string SymbolTrue
		{
			get	{ return m_symboltrue; }
			set	{ m_symboltrue = value; }
		}
		public string TokenDateSymbol
		{
			get	{ return m_tokendatesymbol; }
			set	{ m_tokendatesymbol = value; }
		}
		public string TokenExprQualBegin
		{
			get	{ return m_tokenexprqualbegin; }
			set	{ m_tokenexprqualbegin = value; }
		}
		public string TokenExprQualEnd
		{
			get	{ return m_tokenexprqualend; }
			set	{ m_tokenexprqualend = value; }
		}
		public string TokenNumberExp
		{
			get	{ return m_tokennumberexp; }
			set	{ m_tokennumberexp = value; }
		}
		public string TokenRefQualBegin
		{
			get	{ return m_tokenrefqualbegin; }
			set	{ m_tokenrefqualbegin = value; }
		}
		public string TokenRefQualEnd
		{
			get	{ return m_tokenrefqualend; }
			set	{ m_tokenrefqualend = value; }
		}
		public string TokenRefQualEscape
		{
			get	{ return m_tokenrefqualescape; }
			set	{ m_tokenrefqualescape = value; }
		}
		public string TokenTextQualBegin
		{
			get	{ return m_tokentextqualbegin; }
			set	{ m_tokentextqualbegin = value; }
		}
		public string TokenTextQualEnd
		{
			get	{ return m_tokentextqualend; }
			set	{ m_tokentextqualend = value; }
		}
		public string TokenTextQualEscape
		{
			get	{ return m_tokentextqualescape; }
			set	{ m_tokentextqualescape = value; }
		}
		public string TokenValDateQualBegin
		{
			get	{ return m_tokenvaldatequalbegin; }
			set	{ m_tokenvaldatequalbegin = value; }
		}
		public string TokenValDateQualEnd
		{
			get	{ return m_tokenvaldatequalend; }
			set	{ m_tokenvaldatequalend = value; }
		}
		public string TokenValDateQualEscape
		{
			get	{ return m_tokenvaldatequalescape; }
			set	{ m_tokenvaldatequalescape = value; }
		}
		#endregion

		#region Manager functions

		/// <summary>
		/// Only the engine is cleared; atoms already in Atoms stay in the collection with their
		/// cached values and formulas.
		/// </summary>
		public void Clear()
		{
			m_calcEngine.Clear();
		}

		/// <summary>
		/// Evaluates the formula against the manager's cells; it registers no cell.
		/// </summary>
		public object EvalFormula (string strFormula)
		{
			// A new context on each call means nothing compiled here outlives the call; compile
			// and evaluation errors reach the caller as Flee throws them, without wrapping.
			ExpressionContext context = new ExpressionContext();
			context.CalculationEngine = m_calcEngine;
			return context.CompileDynamic(strFormula).Evaluate();
		}

		/// <summary>
		/// Evaluates a value written in the expression language; it reads no cells.
		/// </summary>
		public object EvalValue (string strValue)
		{
			// As with EvalFormula, errors from Flee are not wrapped in InaCalcException.
			return new ExpressionContext().CompileDynamic(strValue).Evaluate();
		}

		/// <summary>
		/// The empty string asks the engine to recalculate every cell.
		/// </summary>
		public void ReCalc()
		{
			m_calcEngine.Recalculate("");
		}

		/// <summary>
		/// Unlike the other settings, this is a public field with a default of "false"; SymbolTrue
		/// has no default and starts null.
		/// </summary>
		public string SymbolFalse = "false";

		#endregion
	}
}
