using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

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

		/// <summary>
		/// The values as a chain of the host's result buffers, strings copied into the host's
		/// memory; icutRelRb frees it. Null when there are no values.
		/// </summary>
		internal unsafe sds_resbuf* ToResBuf()
		{
			sds_resbuf* head = null;
			sds_resbuf* previous = null;
			foreach (TypedValue value in m_values)
			{
				sds_resbuf* rb = Module1.IcadNewResbuf(value.TypeCode);
				void* data = Module1.ResbufValue(rb);
				switch (value.Value)
				{
					case string text:
						char* copy = (char*)Module1.@new((uint)(text.Length + 1) * sizeof(char));
						fixed (char* chars = text)
						{
							Buffer.MemoryCopy(chars, copy, text.Length * sizeof(char), text.Length * sizeof(char));
						}
						copy[text.Length] = '\0';
						*(char**)data = copy;
						break;
					case short number:
						*(short*)data = number;
						break;
					case int number:
						*(int*)data = number;
						break;
					case double number:
						*(double*)data = number;
						break;
					case Point3d point:
						((double*)data)[0] = point.X;
						((double*)data)[1] = point.Y;
						((double*)data)[2] = point.Z;
						break;
				}
				if (previous == null)
					head = rb;
				else
					*(sds_resbuf**)previous = rb;
				previous = rb;
			}
			return head;
		}
	}
}
