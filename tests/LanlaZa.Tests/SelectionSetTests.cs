/*
 * Checks SelectionSet.FromObjectIds without a host document: the set keeps the ids in the given
 * order, each entry reports SelectionMethod.Unavailable, indexes out of range return null instead
 * of throwing, and a null array gives a null set.
 */
using System;
using System.Linq;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Xunit;

namespace LanlaZa.Tests
{
    public class SelectionSetTests
    {
        [Fact]
        public void FromObjectIdsHoldsTheIdsInOrder()
        {
            ObjectId[] ids = { new ObjectId(new IntPtr(7)), new ObjectId(new IntPtr(9)) };
            SelectionSet set = SelectionSet.FromObjectIds(ids);

            Assert.Equal(2, set.Count);
            Assert.Equal(ids[1], set[1].ObjectId);
            Assert.Equal(SelectionMethod.Unavailable, set[0].SelectionMethod);
            Assert.Null(set[2]);
            Assert.Null(set[-1]);
            // Enumeration and GetObjectIds give the same order as the input array.
            Assert.Equal(ids, set.Cast<SelectedObject>().Select(o => o.ObjectId));
            Assert.Equal(ids, set.GetObjectIds());
            Assert.Equal("((9),Unavailable,0)", set[1].ToString());
            Assert.Null(SelectionSet.FromObjectIds(null));
        }
    }
}
