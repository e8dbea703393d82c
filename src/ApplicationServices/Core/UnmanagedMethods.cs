using LanlaZa.EditorInput;

namespace LanlaZa.ApplicationServices.Core
{
	/// <summary>
	/// Native helpers of the managed layer that have no Module1 counterpart.
	/// </summary>
	internal static unsafe class UnmanagedMethods
	{
		/// <summary>
		/// Builds the native jig that drives the DrawJig during a drag.
		/// </summary>
		internal static IcEdJig* CreateEdJig(DrawJig jig)
		{
			return (IcEdJig*)Module1.CreateDrawJig(jig);
		}
	}
}
