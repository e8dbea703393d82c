using System;
using Teigha.Geometry;

namespace LanlaZa.Runtime
{
    public sealed partial class Converter
    {
        /// <summary>
        /// A precision of -1 is passed along with the current distance format.
        /// </summary>
        public static string DistanceToString(double value, DistanceUnitFormat format, int precision)
        {
            throw new NotImplementedException();
        }

        public static double StringToDistance(string value, DistanceUnitFormat format)
        {
            throw new NotImplementedException();
        }

        public static string AngleToString(double value, AngularUnitFormat format, int precision)
        {
            throw new NotImplementedException();
        }

        public static double StringToAngle(string value, AngularUnitFormat format)
        {
            throw new NotImplementedException();
        }

        public static double StringToRawAngle(string value, AngularUnitFormat format)
        {
            throw new NotImplementedException();
        }

        public static string DistanceToString(double value)
        {
            return DistanceToString(value, DistanceUnitFormat.Current, -1);
        }

        /// <summary>
        /// These overloads read the current unit format at call time, so results follow unit
        /// changes made between calls.
        /// </summary>
        public static double StringToAngle(string value)
        {
            return StringToAngle(value, AngularUnitFormat.Current);
        }

        public static double StringToDistance(string value)
        {
            return StringToDistance(value, DistanceUnitFormat.Current);
        }

        public static double StringToRawAngle(string value)
        {
            return StringToRawAngle(value, AngularUnitFormat.Current);
        }
   }
}
