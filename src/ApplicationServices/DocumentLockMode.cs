namespace LanlaZa.ApplicationServices
{
	/// <summary>
	/// The lock modes of a document.
	/// </summary>
	public enum DocumentLockMode
	{
		/// <summary>
		/// No lock mode.
		/// </summary>
		None = 0,

		/// <summary>
		/// Automatic write lock.
		/// </summary>
		AutoWrite = 1,

		/// <summary>
		/// The document is not locked.
		/// </summary>
		NotLocked = 2,

		/// <summary>
		/// Write lock.
		/// </summary>
		Write = 4,

		/// <summary>
		/// Protected automatic write lock.
		/// </summary>
		ProtectedAutoWrite = 20,

		/// <summary>
		/// Read lock.
		/// </summary>
		Read = 32,

		/// <summary>
		/// Exclusive write lock.
		/// </summary>
		ExclusiveWrite = 64
	}
}
