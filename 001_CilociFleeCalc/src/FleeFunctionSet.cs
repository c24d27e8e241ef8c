using System;
using System.Collections;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for FunctionSet.
	/// </summary>
	public class FleeFunctionSet : ArrayList
	{
		#region Property declarations

		/// <summary>
		/// Count reads this field rather than the list's own count, so it stays zero however many
		/// items are added through ArrayList.
		/// </summary>
		int				m_count = 0;
		FleeFunction	m_func;

		#endregion

		#region Constructors for FunctionSet

		public FleeFunctionSet(){}
		#endregion

		#region FunctionSet properties

		/// <summary>
		/// Each lookup here returns null or an unassigned field whatever the argument, so callers
		/// must handle a null result.
		/// </summary>
		public FleeFunction get_Func (int i)
		{
			FleeFunction func = null;

			return func;
		}
		public FleeFunction get_Func (string id)
		{
			FleeFunction func = null;

			return func;
		}
		public int Count
		{
			get { return m_count; }
		}
		public FleeFunction Func (string strFuncId)
		{
			return m_func;
		}
		public FleeFunction Func (int nFunc)
		{
			return m_func;
		}
		#endregion
	}
}
