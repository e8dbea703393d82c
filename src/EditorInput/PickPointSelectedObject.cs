/*
 * A selected object from a single pick that keeps one boxed descriptor of the picked point. The
 * two constructors mirror the base's short and detailed forms, and each stores the descriptor
 * under a flag so that a throw disposes the partly made object. The builder passes the first point
 * the host reported for the item.
 */
using System;
using LanlaZa.Runtime;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using Teigha.Runtime;
using System.Runtime.ExceptionServices;

namespace LanlaZa.EditorInput
{
    public sealed class PickPointSelectedObject : SelectedObject
    {
        /// <summary>
        /// The builder stores a PickPointDescriptor here, boxed as ValueType.
        /// </summary>
        private ValueType m_descriptor;

        /// <summary>
        /// Short form without container list or transform.
        /// </summary>
        public PickPointSelectedObject(ObjectId id, SelectionMethod method, IntPtr gsMarker, ValueType descriptor) :
            base(id, method, gsMarker)
        {
            bool bNoException = false;

            try
            {
                m_descriptor = descriptor;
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

        public PickPointSelectedObject(
            ObjectId id, 
            List<ObjectId> idsList, 
            ValueType mtrEcsToWcs, 
            SelectionMethod method, 
            IntPtr gsMarker, 
            ValueType descriptor) :
            base(id, idsList, mtrEcsToWcs, method, gsMarker)
        {
            // Left false if storing throws, so the finally disposes the object before the
            // exception leaves.
            bool bNoException = false;

            try
            {
                m_descriptor = descriptor;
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
        public sealed override string ToString()
        {
            // Delegates to the provider overload with no provider.
            lock (this)
                return ToString(null);
        }

        [HandleProcessCorruptedStateExceptions]
        public string ToString(System.IFormatProvider provider)
        {
            lock (this)
            {
                // Wraps the base's text and the descriptor in parentheses, as "(base,descriptor)".
                // Because the descriptor is not IFormattable, string.Format writes it with its
                // parameterless ToString, which uses no provider.
                return string.Format(provider, "({0},{1})", new object[2] { base.ToString(provider), m_descriptor });
            }
        }

        /// <summary>
        /// Returns the boxed descriptor. Unboxing it gives a PickPointDescriptor copy, so changes
        /// to that copy do not reach this object.
        /// </summary>
        public ValueType PickPoint
        {
            [HandleProcessCorruptedStateExceptions]
            get
            {
                lock (this)
                    return m_descriptor;
            }
        }
    }
}
