using System;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Enum of custom errors for calculation evaluation.
	/// </summary>
	public enum FleeErrorValue
	{
		/// <summary>
		/// Zero means no error, so a default-initialised FleeErrorValue reads as InaErrNone.
		/// </summary>
		InaErrNone			= 0,
		InaErrSyntax		= 1,
		InaErrCircRef		= 2,
		InaErrTypeMismatch	= 3,
		InaErrIndefinite	= 4,
		InaErrInfinite		= 5,
		InaErrFunc			= 6,
		InaErrValue			= 7,
		InaErrCustFunc		= 8,
		InaErrRef			= 9
	}
}
