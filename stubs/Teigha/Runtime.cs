// Stand-in for the outside library's Teigha.Runtime namespace (no registry serves it): the
// wrapper base, the runtime classes and the marshaler, with only the members the project uses.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Teigha.Runtime
{
    /// <summary>Names the native class a managed wrapper stands for.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string nativeClass)
        {
            NativeClass = nativeClass;
        }

        public string NativeClass { get; }
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Holds a native object; Dispose runs DeleteUnmanagedObject when the wrapper owns it.
    /// </summary>
    public abstract class DisposableWrapper : IDisposable
    {
        private IntPtr m_unmanagedObject;
        private readonly bool m_autoDelete;

        protected DisposableWrapper(IntPtr unmanagedObject, bool autoDelete)
        {
            m_unmanagedObject = unmanagedObject;
            m_autoDelete = autoDelete;
        }

        public IntPtr UnmanagedObject
        {
            get { return m_unmanagedObject; }
        }

        protected abstract void DeleteUnmanagedObject();

        protected virtual void Dispose(bool disposing)
        {
            if (m_unmanagedObject != IntPtr.Zero && m_autoDelete)
                DeleteUnmanagedObject();
            m_unmanagedObject = IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public abstract class RXObject : DisposableWrapper
    {
        private static readonly Dictionary<Type, RXClass> s_classes = new Dictionary<Type, RXClass>();

        protected RXObject(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
        }

        /// <summary>
        /// One runtime class per managed type, its parent that of the base type; the root is
        /// the class of the first type below RXObject.
        /// </summary>
        public static RXClass GetClass(Type type)
        {
            lock (s_classes)
            {
                RXClass result;
                if (!s_classes.TryGetValue(type, out result))
                {
                    Type parent = type.BaseType;
                    bool root = parent == null || parent == typeof(RXObject) || !typeof(RXObject).IsAssignableFrom(parent);
                    result = new RXClass(type.Name, root ? null : GetClass(parent));
                    s_classes.Add(type, result);
                }
                return result;
            }
        }

        protected override void DeleteUnmanagedObject()
        {
        }
    }

    /// <summary>A runtime class; its native object is a block that only gives it an identity.</summary>
    public sealed class RXClass : RXObject
    {
        internal RXClass(string name, RXClass parent) : base(Marshal.AllocHGlobal(1), false)
        {
            Name = name;
            MyParent = parent;
        }

        public string Name { get; }

        public RXClass MyParent { get; }

        public bool IsDerivedFrom(RXClass other)
        {
            for (RXClass c = this; c != null; c = c.MyParent)
                if (c == other)
                    return true;
            return false;
        }
    }

    public static class Marshaler
    {
        public static GraphicsInterface.WorldDraw WorldDraw(IntPtr unmanagedObject, bool autoDelete)
        {
            return new GraphicsInterface.WorldDraw(unmanagedObject, autoDelete);
        }

        public static GraphicsInterface.ViewportDraw ViewportDraw(IntPtr unmanagedObject, bool autoDelete)
        {
            return new GraphicsInterface.ViewportDraw(unmanagedObject, autoDelete);
        }
    }
}
