using System;
using Teigha.Geometry;

namespace LanlaZa.Runtime
{
    public sealed partial class Converter
    {
        /// <summary>
        /// A distance as text in the format, with the precision; Current and -1 take the host's
        /// LUNITS and LUPREC.
        /// </summary>
        public static unsafe string DistanceToString(double value, DistanceUnitFormat format, int precision)
        {
            IntPtr storage;
            IcString* text = Module1.IcStringCreate(&storage, "");
            Module1.icRealToString(value, (int)format, precision, text);
            return Module1.IcStringRelease(text);
        }

        /// <summary>
        /// An angle as text, measured from the host's base angle in its direction (ANGBASE,
        /// ANGDIR); Current and -1 take the host's AUNITS and AUPREC.
        /// </summary>
        public static unsafe string AngleToString(double value, AngularUnitFormat format, int precision)
        {
            char* text = stackalloc char[256];
            Module1.icdbAngToS(value, (int)format, precision, text);
            return new string(text);
        }

        public static unsafe double StringToDistance(string value, DistanceUnitFormat format)
        {
            double result;
            fixed (char* text = value)
            {
                return Checked(Module1.icdbDisToF(text, (int)format, &result), result, value);
            }
        }

        /// <summary>
        /// Reads an angle given from the host's base angle in its direction.
        /// </summary>
        public static unsafe double StringToAngle(string value, AngularUnitFormat format)
        {
            double result;
            fixed (char* text = value)
            {
                return Checked(Module1.icdbAngToF(text, (int)format, &result), result, value);
            }
        }

        /// <summary>
        /// Reads an angle from east, counterclockwise, whatever the base angle and direction.
        /// </summary>
        public static unsafe double StringToRawAngle(string value, AngularUnitFormat format)
        {
            double result;
            fixed (char* text = value)
            {
                return Checked(Module1.icdbRawAngToF(text, (int)format, &result), result, value);
            }
        }

        /// <summary>
        /// The value the host read, or an exception when it could not read the text.
        /// </summary>
        private static double Checked(int status, double result, string value)
        {
            if (status != (int)Icad.PromptStatus.RTNORM)
            {
                throw new Teigha.Runtime.Exception("Invalid input: " + value);
            }
            return result;
        }

        /// <summary>
        /// A precision of -1 is passed along with the current distance format.
        /// </summary>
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
