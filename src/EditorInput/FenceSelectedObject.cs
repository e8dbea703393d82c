/*
 * A selected object from a fence selection that keeps the points where the fence met the object,
 * as an array of boxed values. The builder fills it with PickPointDescriptor values of kind
 * LineSegment, one for each point the host reported, up to 64.
 */
using System;
using LanlaZa.Runtime;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using Teigha.Runtime;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public sealed class FenceSelectedObject : SelectedObject
    {
        private ValueType[] m_descriptor;

        /// <summary>
        /// Short form without container list or transform. The second constructor passes those on
        /// to the base as well.
        /// </summary>
        public FenceSelectedObject(ObjectId id, SelectionMethod method, IntPtr gsMarker, ValueType[] descriptors) :
            base(id, method, gsMarker)
        {
            // If storing the array throws, the object disposes itself before the exception leaves
            // the constructor.
            bool bNoException = false;

            try
            {
                m_descriptor = descriptors;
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

        public FenceSelectedObject(
            ObjectId id, 
            List<ObjectId> idsList, 
            ValueType mtrEcsToWcs, 
            SelectionMethod method, 
            IntPtr gsMarker, 
            ValueType[] descriptors) :
            base(id, idsList, mtrEcsToWcs, method, gsMarker)
        {
            bool bNoException = false;

            try
            {
                m_descriptor = descriptors;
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

        [HandleProcessCorruptedStateExceptions]
        public ValueType[] GetIntersectionPoints()
        {
            // Returns the stored array itself, not a copy, so a caller's change to an element
            // shows in later calls.
            lock (this)
            return m_descriptor;
        }

        [HandleProcessCorruptedStateExceptions]
        public sealed override string ToString()
        {
            lock (this)
            return ToString(null);
        }
    }
}
