using System;
using System.Globalization;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for Error object.
	/// </summary>
	public class FleeError
	{
		#region Property declarations

		string			m_descr;
		FleeErrorValue	m_error;
		string			m_string;

		/// <summary>
		/// One description for each FleeErrorValue, in the order of its values.
		/// </summary>
		static readonly string[] s_descriptions = { "No error", "Syntax error", "Circular reference",
			"Type mismatch", "Indefinite result", "Infinite result", "Function error", "Value error",
			"Custom function error", "Reference error" };

		#endregion

		#region Constructors for Error object

		/// <summary>
		/// A string names a FleeErrorValue, as ToString gives it; a number is its value. Only
		/// English ships, so the culture changes nothing.
		/// </summary>
		public FleeError():this(FleeErrorValue.InaErrNone){}
		public FleeError(FleeErrorValue error)
		{
			m_error = error;
			m_string = error.ToString();
			m_descr = s_descriptions[(int) error];
		}
		public FleeError(string strError):this(strError, false){}
		public FleeError(string strError, bool bIgnoreCase)
			:this((FleeErrorValue) Enum.Parse(typeof(FleeErrorValue), strError, bIgnoreCase)){}
		public FleeError(string strError, 
			bool bIgnoreCase, CultureInfo culture):this(strError, bIgnoreCase){}
		public FleeError(int nError):this((FleeErrorValue) nError){}
		public FleeError(int nError, CultureInfo culture):this(nError){}
		public FleeError(InaCalcException exception):this(exception.Error){}

		#endregion
		
		#region Error methods

		public string GetDesc()
		{
			return m_descr;
		}
		/// <summary>
		/// The culture argument is ignored; the same description comes back for every culture.
		/// </summary>
		public string GetDesc(CultureInfo culture)
		{
			return m_descr;
		}

		#endregion
		
		#region Error overrides

		public override string ToString()
		{
			return m_string;
		}
		/// <summary>
		/// Gives the same result as the parameterless override whatever culture is passed.
		/// </summary>
		public string ToString(CultureInfo culture)
		{
			return m_string;
		}

		#endregion
		
		#region Error properties

		public FleeErrorValue Error
		{
			get { return m_error; }
		}
		#endregion
	}
}
