using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
	/// <summary>
	/// Optional details of a selected object: the containers it was picked through, outermost
	/// first, and the transform from its coordinates to the world's.
	/// </summary>
	public sealed class SelectionDetails
	{
		private readonly List<ObjectId> m_containers;
		private readonly ValueType m_transform;

		internal SelectionDetails(List<ObjectId> containers, ValueType transform)
		{
			m_containers = containers;
			m_transform = transform;
		}

		public ObjectId[] GetContainers()
		{
			return m_containers == null ? new ObjectId[0] : m_containers.ToArray();
		}

		public ValueType Transform
		{
			get { return m_transform; }
		}
	}

	/// <summary>One sub-entity picked within a selected object.</summary>
	public sealed class SelectedSubObject
	{
	}
}
