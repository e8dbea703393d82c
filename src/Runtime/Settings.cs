using System;

namespace LanlaZa.Runtime
{
	#region Enums
	/// <summary>
	/// Supported Angular UNIT FORMATS.
	/// </summary>
	/// <seealso cref="LanlaZa.Runtime.AngularUnitFormat"/>
	/// <seealso cref="LanlaZa.ApplicationServices.Settings.AngularFormat"/>
	public enum AngularUnitFormat
	{
		/// <summary>
		/// Use the current format as controlled by the AUNITS system variable.
		/// </summary>
		Current = -1,

		/// <summary>
		/// Decimal degrees. For example 45.5 degrees.
		/// </summary>
		Degrees = 0,

		/// <summary>
		/// Degrees, minutes, and seconds. For example 45d30'30".
		/// </summary>
		DegreesMinutesSeconds,

		/// <summary>
		/// Grads. For example 45.5 grads. Grads (or gons) are different from degrees and are not the same as gradients.
		/// </summary>
		Grads,

		/// <summary>
		/// Radians. For example 48. This format is not normally used because it refers to a mathematical quantity, not a distance.
		/// </summary>
		Radians,

		/// <summary>
		/// An angle displayed as a bearing. For example, N20D00'00"W.
		/// </summary>
		Surveyor
	}

	/// <summary>
	/// Supported distance unit formats.
	/// </summary>
	public enum DistanceUnitFormat
	{
		/// <summary>
		/// Use the current distance format.
		/// </summary>
		Current = -1,

		/// <summary>
		/// Scientific notation.
		/// </summary>
		Scientific = 1,

		/// <summary>
		/// Decimal notation.
		/// </summary>
		Decimal = 2,

		/// <summary>
		/// Engineering notation.
		/// </summary>
		Engineering = 3,

		/// <summary>
		/// Architectural notation.
		/// </summary>
		Architectural = 4,

		/// <summary>
		/// Fractional notation.
		/// </summary>
		Fractional = 5
	}
	#endregion
}
