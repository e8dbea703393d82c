namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Used to indicate the kind of the pick point in the line selection.
	/// </summary>
	public enum PickPointKind
	{
		/// <summary>
		/// The pick point does not lie in any existing segments.
		/// </summary>
		InfiniteLine,		
		/// <summary>
		/// The pick point lies on a ray.
		/// </summary>
		Ray,
		/// <summary>
		/// The pick point lies in a line segment.
		/// </summary>
		LineSegment
	}
}
