using System;
using System.Collections;
using System.Collections.Generic;
using LanlaZa.Runtime;
using LanlaZa.ApplicationServices.Core;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    /// <summary>
    /// Selection Set (IcEdSelectionSet) that delays its marshalling. It allows the enumeration and indexing of a preexisting
    /// selection set. It takes the array of Object IDs used by the SelectionSetEngine as input. This means that it
    /// can't change the selection itself and will not check for any conditions after the selection was created.
    /// Made from the IDs, it does not have SelectionMethods other than Unavailable. Made from the host's selection
    /// result, it marshals at once, with the pick point, window, crossing and fence methods.
    /// </summary>
    public sealed class SelectionSetDelayMarshalled :
		SelectionSet
	{
        #region IDisposable
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					CleanUp();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion

        private void CleanUp()
        {
        }

        /// <summary>
        /// Maps native selection modes onto the smaller managed set. Several native modes map to
        /// the same value, for example Previous and AllObjects both map to Window. Unlisted modes
        /// give Unavailable.
        /// </summary>
        private SelectionMethod GetSelectionMethod(IcEdSelectionSetResultInterface.SelectionSetMethodStatus selectionMode)
        {
            SelectionMethod retVal = SelectionMethod.Unavailable;
            switch(selectionMode)
            {
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.PickPoint:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.Other:
                    retVal = SelectionMethod.PickPoint;
                    break;
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.Previous:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.Window:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.AllObjects:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.WindowPolygon:
                    retVal = SelectionMethod.Window;
                    break;
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.Crossing:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.WindowObjects:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.CrossingPolygon:
                    retVal = SelectionMethod.Crossing;
                    break;
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.InteriorDetect:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.CrossingObject:
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.InteriorDetectPolygon:
                    retVal = SelectionMethod.Crossing;
                    break;
                case IcEdSelectionSetResultInterface.SelectionSetMethodStatus.Fence:
                    retVal = SelectionMethod.Fence;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Every entry gets SelectionMethod.Unavailable and a zero marker, since only ids are
        /// known. A null array throws before the loop runs.
        /// </summary>
        internal SelectionSetDelayMarshalled(ObjectId[] ids)
        {
            bool bNoException = false;

            try
            {
                lock (this)
                {
                    m_imp = new ArrayList();
                    m_ids = ids;
                    // The count is fixed here; the indexer and the enumerator both rely on it
                    // matching m_imp.
                    m_count = ids.Length;
                    // Starts with an empty ADS name, which makes GetAdsName fall back to the base
                    // class.
                    m_adsName = new AdsName();

                    for (int i = 0; i < m_count; ++i)
                    {
                        m_imp.Add(new SelectedObject(
                            ids[i],
                            SelectionMethod.Unavailable,
                            new IntPtr(0)
                            ));
                    }
                }
                bNoException = true;
            }
            finally
            {
                if (!bNoException)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// The most points the host reports for one selected object.
        /// </summary>
        private const int MaxPoints = 64;

        /// <summary>
        /// Marshals the host's selection result at once: one SelectedObject an item, of the kind
        /// its selection method gives, with optional details when asked for. An item that a later
        /// item selects again is dropped unless duplicates are allowed. The host's entities have
        /// no sub-entities, so there are no sub-object selections to allow or force.
        /// </summary>
        internal unsafe SelectionSetDelayMarshalled(bool allowDuplication, bool allowSubSelection, bool forceSubSelections, bool optionalDetails, IcEdSelectionSetResultInterface* result)
        {
            lock (this)
            {
                int* name = stackalloc int[2];
                double* points = stackalloc double[3 * MaxPoints];
                double* direction = stackalloc double[3];
                Module1.icssName(result, name);
                m_adsName = new AdsName();
                m_adsName.name1 = name[0];
                m_adsName.name2 = name[1];
                int length = Module1.icssLength(result);
                EntitySelectionId[] paths = new EntitySelectionId[length];
                EntitySelectionIdCollection selection = new EntitySelectionIdCollection();
                for (int i = 0; i < length; i++)
                {
                    long id = 0L;
                    Module1.icssObjectId(result, i, (OdDbObjectId*)(&id));
                    paths[i] = new EntitySelectionId { Index = i, Ids = new List<ulong> { (ulong)id } };
                    selection.Add(paths[i]);
                }
                m_imp = new ArrayList();
                List<ObjectId> ids = new List<ObjectId>();
                for (int i = 0; i < length; i++)
                {
                    if (!allowDuplication && selection.InList(paths[i]))
                        continue;
                    ObjectId id = new ObjectId(new IntPtr((long)paths[i].Ids[0]));
                    SelectionMethod method = GetSelectionMethod(Module1.icssMethod(result, i));
                    IntPtr gsMarker = Module1.icssGsMarker(result, i);
                    int count = Module1.icssPoints(result, i, points, MaxPoints, direction);
                    Vector3d view = new Vector3d(direction[0], direction[1], direction[2]);
                    ValueType[] descriptors = new ValueType[count];
                    for (int p = 0; p < count; p++)
                        descriptors[p] = new PickPointDescriptor(method == SelectionMethod.Fence ? PickPointKind.LineSegment : PickPointKind.InfiniteLine,
                            new Point3d(points[3 * p], points[3 * p + 1], points[3 * p + 2]), view);
                    List<ObjectId> containers = new List<ObjectId>();
                    ValueType transform = Matrix3d.Identity;
                    SelectedObject selected;
                    if (method == SelectionMethod.PickPoint)
                        selected = optionalDetails ? new PickPointSelectedObject(id, containers, transform, method, gsMarker, descriptors[0]) : new PickPointSelectedObject(id, method, gsMarker, descriptors[0]);
                    else if (method == SelectionMethod.Fence)
                        selected = optionalDetails ? new FenceSelectedObject(id, containers, transform, method, gsMarker, descriptors) : new FenceSelectedObject(id, method, gsMarker, descriptors);
                    else if (method == SelectionMethod.Window || method == SelectionMethod.Crossing)
                    {
                        CrossingOrWindowSelectedObject area = optionalDetails ? new CrossingOrWindowSelectedObject(id, containers, transform, method, gsMarker) : new CrossingOrWindowSelectedObject(id, method, gsMarker);
                        if (count > 0)
                            area.SetPickPoints(descriptors);
                        selected = area;
                    }
                    else
                        selected = optionalDetails ? new SelectedObject(id, containers, transform, method, gsMarker) : new SelectedObject(id, method, gsMarker);
                    m_imp.Add(selected);
                    ids.Add(id);
                }
                m_ids = ids.ToArray();
                m_count = m_imp.Count;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        internal sealed override AdsName GetAdsName()
        {
            lock (this)
            {
                // A nonzero first name part means an ADS name was assigned; zero defers to the
                // base class.
                if (m_adsName.name1 != 0)
                    return m_adsName;
                else
                    return base.GetAdsName();
            }
        }

        /// <summary>
        /// Returns an enumerator used to iterate through the entities in the selection set
        /// </summary>
        /// <returns> An IEnumerator <see cref="SelectedObjectEnumerator"/> used to enumerate through the selection set</returns>
        [HandleProcessCorruptedStateExceptions]
        public sealed override IEnumerator GetEnumerator()
        {
            lock (this)
            return new SelectedObjectEnumerator(this);
        }

        /// <summary>
        /// Returns the array of ObjectIDs behind this selection set
        /// </summary>
        /// <returns> An array of ObjectIds representing the contents of this selection set</returns>
        [HandleProcessCorruptedStateExceptions]
        public sealed override ObjectId[] GetObjectIds()
        {
            // Returns the array passed to the constructor, not a copy.
            lock (this)
            return m_ids;
        }

        /// <summary>
        /// Public property that returns the ADS name of the selection set
        /// </summary>
        /// <value> The ADS name of this selection set </value>
        public AdsName Name
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock (this)
                return m_adsName;
            }
        }

        /// <summary>
        /// The SelectedObjects behind indexing and enumeration
        /// </summary>
        private ArrayList m_imp;
        private ObjectId[] m_ids;

        /// <summary>
        /// The ads name of this selection set
        /// </summary>
        private AdsName m_adsName;

        /// <summary>
        /// The number of items we contain
        /// </summary>
        private int m_count;

        /// <summary>
        /// The public property to return our count
        /// </summary>
        /// <value> Returns the count of items in the selection set</value>
        public override int Count
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock (this)
                return m_count;
            }
        }

        /// <summary>
        /// Our public, integer indexer, returns a SelectedObject for the given index in the selection set
        /// </summary>
        /// <param name="index"> The index in the selection set to retrieve </param>
        /// <value> Returns a SelectedObject <see cref="SelectedObject"/> based on the given index</value>
        public override SelectedObject this[int index]
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock (this)
                {
                    // Out-of-range indexes return null rather than throwing.
                    if (index >= 0 && index < m_count)
                        return (SelectedObject)m_imp[index];
                    else
                        return null;
                }
            }
        }
    }

    /// <summary>
    /// An entity path within a selection: Ids is the chain of ids, and Index is its position in the
    /// selection.
    /// </summary>
    internal class EntitySelectionId
    {
        public int Index;
        public List<ulong> Ids;

        /// <summary>
        /// True only when both id chains have the same length and match element by element; order
        /// matters.
        /// </summary>
        public bool IsSame(EntitySelectionId objCompare)
        {
            bool bRetVal = false;

            int nCount = this.Ids.Count;
            if (nCount == objCompare.Ids.Count)
            {
                bRetVal = true;
                for (int nIdx = 0; (nIdx < nCount) && bRetVal; nIdx++)
                {
                    if (Ids[nIdx] != objCompare.Ids[nIdx])
                    {
                        bRetVal = false;
                    }
                }
            }

            return bRetVal;
        }
    }

    internal class EntitySelectionIdCollection
    {
        private Dictionary<ulong, List<EntitySelectionId>> m_Selection;

        public EntitySelectionIdCollection()
        {
            m_Selection = new Dictionary<ulong, List<EntitySelectionId>>();
        }

        /// <summary>
        /// Groups entries by their first id. Ids must contain at least one element, or the indexing
        /// throws.
        /// </summary>
        public void Add(EntitySelectionId item)
        {
            List<EntitySelectionId> list;
            if (m_Selection.ContainsKey(item.Ids[0]))
            {
                list = m_Selection[item.Ids[0]];
            }
            else
            {
                list = new List<EntitySelectionId>();
                m_Selection.Add(item.Ids[0], list);
            }
            list.Add(item);
        }

        /// <summary>
        /// Reports a match only against entries with a larger Index, so an item never matches
        /// itself. For example, an item at index 2 matches an equal path at index 5 but not one at
        /// index 1.
        /// </summary>
        public bool InList(EntitySelectionId item)
        {
            if (m_Selection.ContainsKey(item.Ids[0]))
            {
                foreach (EntitySelectionId IdCompare in m_Selection[item.Ids[0]])
                {
                    if (item.Index < IdCompare.Index &&
                        IdCompare.IsSame(item))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
