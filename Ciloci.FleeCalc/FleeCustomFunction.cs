/*
 * Adds nothing to FleeFunction: each constructor forwards its arguments unchanged, giving a
 * distinct type that FleeCalcManager's custom-function events take.
 */
namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for CustomFunction object. Defines custom functions for library use.
	/// </summary>
	public class FleeCustomFunction : FleeFunction
	{

		#region Constructors for CustomFunction object

		/// <summary>
		/// Only the name is set; Id, Format and Description stay null.
		/// </summary>
		public FleeCustomFunction(string strName): base(strName) { }
		public FleeCustomFunction(	string strName, 
			string strFormat, 
			string strDescription, 
			InaFuncCategory category)
			:base(strName, strFormat, strDescription, category) { }
		public FleeCustomFunction(	string strId,
			string strName, 
			string strFormat, 
			string strDescription, 
			InaFuncCategory category) 
			:base(strId, strName, strFormat, strDescription, category) { }
		#endregion
	}
}
