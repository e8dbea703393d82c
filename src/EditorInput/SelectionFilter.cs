using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// The typed values a selection keeps entities by, such as (0, "LINE") for the type and
	/// (8, "Walls") for the layer.
	/// </summary>
	public sealed class SelectionFilter
	{
		private readonly TypedValue[] m_values;

		public SelectionFilter(TypedValue[] value)
		{
			m_values = (TypedValue[])value.Clone();
		}

		public TypedValue[] GetFilter()
		{
			return (TypedValue[])m_values.Clone();
		}
	}
}
