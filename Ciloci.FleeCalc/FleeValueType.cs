using System;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Enum of value types for calculation evaluation.
	/// </summary>
	public enum FleeValueType
	{
		/// <summary>
		/// Powers of two apart from empty, so the values can be combined as flags, for example
		/// Text|Number gives 3.
		/// </summary>
		inaValEmpty			= 0,
		InaValText			= 1,
		inaValNumber		= 2,
		InaValDate			= 4,
		InaValBool			= 8,
		InaValError			= 16
	}
}
