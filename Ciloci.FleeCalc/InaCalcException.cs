using System;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for encapsulating exception into English and local language
	/// descriptions based on error number
	/// </summary>
	public class InaCalcException : System.Exception
	{
		#region Property declarations

		FleeErrorValue	m_error;
		string			m_message;
		string			m_messagelocal;
		string			m_source;

		#endregion

		#region Constructors for CalcException

		public InaCalcException():base(){}
		/// <summary>
		/// Sets only the error code; both messages stay null.
		/// </summary>
		public InaCalcException(FleeErrorValue error)
		{
			m_error = error;
		}
		/// <summary>
		/// The source string is kept in a private field that hides the base Source, so the
		/// inherited Source property does not return it.
		/// </summary>
		public InaCalcException( string strError, string strSource) : base(strError)
		{
			m_message = strError;
			m_source = strSource;
		}
		#endregion

		#region CalcException properties

		public FleeErrorValue Error
		{
			get	{ return m_error; }
		}
		/// <summary>
		/// Hides Exception.Message with new-slot semantics; strError is also handed to the base, so
		/// code holding the object as System.Exception reads the same message.
		/// </summary>
		public new string Message
		{
			get	{ return m_message; }
		}
		public string MessageLocal
		{
			get	{ return m_messagelocal; }
		}
		#endregion
	}
}
