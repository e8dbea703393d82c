// Stand-in for the outside library's Teigha.Geometry namespace (no registry serves it): points,
// vectors, matrices and point collections with their arithmetic and text forms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.Geometry
{
    public struct Point3d : IEquatable<Point3d>
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public bool Equals(Point3d other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is Point3d && Equals((Point3d)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }

        public override string ToString()
        {
            return ToString(null);
        }

        public string ToString(IFormatProvider provider)
        {
            return string.Format(provider, "({0},{1},{2})", X, Y, Z);
        }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString()
        {
            return ToString(null);
        }

        public string ToString(IFormatProvider provider)
        {
            return string.Format(provider, "({0},{1},{2})", X, Y, Z);
        }
    }

    /// <summary>A 4x4 transform, row by row.</summary>
    public struct Matrix3d
    {
        private readonly double[] m_data;

        public Matrix3d(double[] data)
        {
            if (data == null || data.Length != 16)
                throw new ArgumentException("A matrix takes 16 values.");
            m_data = (double[])data.Clone();
        }

        public static Matrix3d Identity
        {
            get { return new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); }
        }

        /// <summary>A default matrix is the identity.</summary>
        public double this[int row, int column]
        {
            get { return m_data == null ? (row == column ? 1 : 0) : m_data[row * 4 + column]; }
        }

        public override string ToString()
        {
            return ToString(null);
        }

        public string ToString(IFormatProvider provider)
        {
            string[] rows = new string[4];
            for (int row = 0; row < 4; row++)
                rows[row] = string.Format(provider, "({0},{1},{2},{3})", this[row, 0], this[row, 1], this[row, 2], this[row, 3]);
            return "(" + string.Join(",", rows) + ")";
        }
    }

    public sealed class Point3dCollection : IEnumerable<Point3d>
    {
        private readonly List<Point3d> m_points = new List<Point3d>();

        public Point3dCollection()
        {
        }

        public Point3dCollection(Point3d[] points)
        {
            m_points.AddRange(points);
        }

        public int Count
        {
            get { return m_points.Count; }
        }

        public Point3d this[int index]
        {
            get { return m_points[index]; }
        }

        /// <summary>
        /// This stub's Add returns nothing, while the library's Point3dCollection.Add returns the
        /// index at which the point was stored.
        /// </summary>
        public void Add(Point3d point)
        {
            m_points.Add(point);
        }

        public IEnumerator<Point3d> GetEnumerator()
        {
            return m_points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
