namespace LanlaZa.EditorInput
{
	/// <summary>The host's name of a selection set; a zero name1 names none.</summary>
	public sealed class AdsName
	{
		public nint name1;
		public nint name2;

		public AdsName()
		{
		}

		public AdsName(AdsName name)
		{
			name1 = name.name1;
			name2 = name.name2;
		}
	}
}
