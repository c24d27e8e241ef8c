/*
 * Holds the description of a function: name, id, format text, description and category are set
 * only through a constructor and read through get-only properties.
 */
namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for Function object. Defines the function built into the library.
	/// </summary>

	public class FleeFunction
	{
		#region Property declarations

		InaFuncCategory m_category;
		string			m_description;
		string			m_format;
		string			m_id;
		string			m_string;
		string			m_name;

		#endregion

		#region Constructors for function object

		/// <summary>
		/// Leaves every string null and Category at 0, a value outside the named InaFuncCategory
		/// members, which start at 1.
		/// </summary>
		public FleeFunction()				{}
		public FleeFunction(string strName) 
		{ 
			m_name = strName;
		}
		/// <summary>
		/// Without an id, Id stays null, so FleeFunctionSet.get_Func(string) finds such a function
		/// only when asked for a null id.
		/// </summary>
		public FleeFunction(	string strName, 
			string strFormat, 
			string strDescription, 
			InaFuncCategory category) 
		{ 
			m_name			= strName;
			m_format		= strFormat;
			m_description	= strDescription;
			m_category		= category;
		}

		public FleeFunction(	string strId,
			string strName, 
			string strFormat, 
			string strDescription, 
			InaFuncCategory category) 
		{ 
			m_id			= strId;
			m_name			= strName;
			m_format		= strFormat;
			m_description	= strDescription;
			m_category		= category;
		}
		#endregion

		#region FleeFunction enumerations

		/// <summary>
		/// Values run from 1 to 8; casting any other integer still compiles and shows as a bare
		/// number.
		/// </summary>
		public enum InaFuncCategory
		{
			inaFuncArithmetical	= 1,
			inaFuncMathematical	= 2,
			inaFuncText			= 3,
			inaFuncStatistical	= 4,
			inaFuncFinancial	= 5,
			inaFuncLogical		= 6,
			inaFuncDateTime		= 7,
			inaFuncConvert		= 8,
		}
		#endregion

		#region FleeFunction properties

		public InaFuncCategory Category
		{
			get { return m_category; }
		}
		public string Description
		{
			get { return m_description; }
		}
		public string Format
		{
			get { return m_format; }
		}
		public string Id
		{
			get { return m_id; }
		}
		public string Name
		{
			get { return m_name; }
		}
		#endregion
	}
}
