/*
 * A selected object from a window or crossing selection that can also carry pick points as an
 * array of boxed values. Both constructors pass straight to the base. The selection-set builder
 * calls SetPickPoints only when the host reported points, so otherwise GetPickPoints returns null.
 */
using System;
using LanlaZa.Runtime;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using Teigha.Runtime;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public sealed class CrossingOrWindowSelectedObject : SelectedObject
    {
        /// <summary>
        /// The builder stores PickPointDescriptor values here, boxed.
        /// </summary>
        private ValueType[] m_descriptor;

        public CrossingOrWindowSelectedObject(ObjectId id, SelectionMethod method, IntPtr gsMarker) :
            base(id, method, gsMarker)
        {}

        public CrossingOrWindowSelectedObject(
            ObjectId id, 
            List<ObjectId> idsList, 
            ValueType mtrEcsToWcs, 
            SelectionMethod method, 
            IntPtr gsMarker) :
            base(id, idsList, mtrEcsToWcs, method, gsMarker)
        {}

        [HandleProcessCorruptedStateExceptions]
        internal void SetPickPoints(ValueType[] value)
        {
            lock (this)
            m_descriptor = value;
        }

        [HandleProcessCorruptedStateExceptions]
        public ValueType[] GetPickPoints()
        {
            lock (this)
            return m_descriptor;
        }

        [HandleProcessCorruptedStateExceptions]
        public sealed override string ToString()
        {
            // Delegates to the base's provider overload with a null provider.
            lock (this)
            return ToString(null);
        }
    }
}
