using System;

namespace LanlaZa.Internal
{
	/// <summary>
	/// Holds only static members; the private constructor blocks creating an instance.
	/// </summary>
	public class Enviroments : IDisposable
	{
		/// <summary>
		/// This class contains only static members and should not be instanted.
		/// </summary>
		private Enviroments() { }

		// For FxCop
		private void gfu() { }

		/// <summary>
		/// Gets the product root registry key for the current user.
		/// </summary>
		public static string UserRegistryProductRootKey
		{
			get
			{
				// The native call returns a raw character pointer, so this block needs the
				// assembly to be built with unsafe code enabled.
				unsafe
				{
					// The string constructor copies characters up to the first null terminator, so
					// the result does not depend on the native buffer afterwards.
					return new String(Module1.getRegistryICADRootL());
				}
			}
		} //end-UserRegistryProductRootKey

		#region IDisposable Implementations
		/// <summary>
		/// The method disposes the unmanaged resources.
		/// </summary>
		/// <param name="disposing">A bool to determine whether the method called from the destructor or
		/// directly from the user code.</param>
		protected virtual void Dispose(bool disposing) {
		} //end-Dispose

		public void Dispose() {
			Dispose(true);
			// No finalizer is declared here; suppressing it keeps derived classes that add one
			// from running cleanup twice.
			GC.SuppressFinalize(this);
		} //end-Dispose

		#endregion

	} //end-Enviroments class
} //end-LanlaZa.Internal namespace
