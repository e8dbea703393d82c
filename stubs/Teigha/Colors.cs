// Stand-in for the outside library's Teigha.Colors namespace (no registry serves it).
using System;
using Teigha.Runtime;

namespace Teigha.Colors
{
    public sealed class Color : RXObject
    {
        private Color(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
        }
    }
}
