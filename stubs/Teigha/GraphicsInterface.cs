// Stand-in for the outside library's Teigha.GraphicsInterface namespace (no registry serves it):
// the draw contexts the host hands to a jig.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
    public class WorldDraw : RXObject
    {
        internal WorldDraw(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
        }
    }

    public class ViewportDraw : RXObject
    {
        internal ViewportDraw(IntPtr unmanagedObject, bool autoDelete) : base(unmanagedObject, autoDelete)
        {
        }
    }
}
