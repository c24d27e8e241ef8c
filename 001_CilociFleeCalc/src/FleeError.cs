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

		#endregion

		#region Constructors for Error object

		/// <summary>
		/// None of these constructors stores its arguments, so Error, GetDesc and ToString give
		/// default values whichever overload is used.
		/// </summary>
		public FleeError(){}
		public FleeError(FleeErrorValue error){}
		public FleeError(string strError){}
		public FleeError(string strError, bool bIgnoreCase){}
		public FleeError(string strError, 
			bool bIgnoreCase, CultureInfo culture){}
		public FleeError(int nError){}
		public FleeError(int nError, CultureInfo culture){}
		public FleeError(InaCalcException exception){}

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
