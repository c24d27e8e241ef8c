using System;
using System.Collections;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for FunctionSet.
	/// </summary>
	public class FleeFunctionSet : ArrayList
	{
		#region Constructors for FunctionSet

		public FleeFunctionSet(){}
		#endregion

		#region FunctionSet properties

		/// <summary>
		/// The lookup by id returns null where no function in the set has that id.
		/// </summary>
		public FleeFunction get_Func (int i)
		{
			return (FleeFunction) this[i];
		}
		public FleeFunction get_Func (string id)
		{
			foreach (FleeFunction func in this)
			{
				if (func.Id == id) return func;
			}
			return null;
		}
		public new int Count
		{
			get { return base.Count; }
		}
		public FleeFunction Func (string strFuncId)
		{
			return get_Func(strFuncId);
		}
		public FleeFunction Func (int nFunc)
		{
			return get_Func(nFunc);
		}
		#endregion
	}
}
