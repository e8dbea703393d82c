// Stand-in for the outside library's Teigha.DatabaseServices namespace (no registry serves it):
// object ids, the database and its transaction manager, entities and view records, as far as the
// project uses them.
using System;
using System.Runtime.InteropServices;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
    /// <summary>Wraps the host's id of a database object; zero is the null id.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly IntPtr m_id;

        public ObjectId(IntPtr id)
        {
            m_id = id;
        }

        public IntPtr OldIdPtr
        {
            get { return m_id; }
        }

        public bool Equals(ObjectId other)
        {
            return m_id == other.m_id;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectId && Equals((ObjectId)obj);
        }

        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }

        public static bool operator ==(ObjectId a, ObjectId b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ObjectId a, ObjectId b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return "(" + m_id.ToInt64() + ")";
        }
    }

    public sealed class TransactionManager
    {
        internal TransactionManager(Database database)
        {
            Database = database;
        }

        public Database Database { get; }
    }

    /// <summary>A drawing database of the host; the host owns it.</summary>
    public sealed class Database : RXObject
    {
        private readonly TransactionManager m_transactionManager;

        public Database(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
            m_transactionManager = new TransactionManager(this);
        }

        public TransactionManager TransactionManager
        {
            get { return m_transactionManager; }
        }
    }

    public abstract class Entity : RXObject
    {
        protected Entity(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
        }
    }

    /// <summary>A view record; a new one lives in a native block of its own.</summary>
    public sealed class ViewTableRecord : RXObject
    {
        public ViewTableRecord() : base(Marshal.AllocHGlobal(IntPtr.Size), true)
        {
        }

        protected override void DeleteUnmanagedObject()
        {
            Marshal.FreeHGlobal(UnmanagedObject);
        }
    }

    public sealed class DynamicDimensionDataCollection
    {
    }
}

namespace Teigha.DatabaseServices
{
    /// <summary>A group code and its value, as a result buffer holds them.</summary>
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }

        public object Value { get; }
    }
}
