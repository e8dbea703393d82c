/*
 * An immutable value that describes a picked point as a line: a kind, a point on the line and a
 * direction. The selection-set builder makes one for each host point, with kind LineSegment for
 * fences and InfiniteLine otherwise, and with the host's view direction as Direction.
 */
using Teigha.Geometry;
using System;

namespace LanlaZa.EditorInput
{
    public struct PickPointDescriptor
    {
        private Vector3d m_direction;
        private PickPointKind m_kind;
        private Point3d m_point;

        public PickPointDescriptor(
            PickPointKind kind, 
            Point3d pointOnLine, 
            Vector3d direction)
        {
            m_kind = kind;
            m_point = pointOnLine;
            m_direction = direction;
        }

        public override string ToString()
        {
            return ToString(null);
        }

        public string ToString(System.IFormatProvider provider)
        {
            // Gives three parts in parentheses, separated by commas (the kind, the point and the
            // direction), each formatted with the given provider.
            return string.Format(provider, "({0},{1},{2})", Kind, PointOnLine, Direction);
        }

        public Vector3d Direction
        {
            get
            {
                return m_direction;
            }
        }

        public PickPointKind Kind
        {
            get
            {
                return m_kind;
            }
        }


        public Point3d PointOnLine
        {
            get
            {
                return m_point;
            }
        }
    }

}
