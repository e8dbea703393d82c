/*
 * Tests Converter and prompt default text against the host's unit variables LUNITS, LUPREC, AUPREC
 * and ANGBASE. Tests change these freely, and Dispose, which xUnit calls after each test on its
 * own instance, sets them back to 2, 4, 0 and 0.
 */
using System;
using LanlaZa.EditorInput;
using LanlaZa.Runtime;
using Xunit;

namespace LanlaZa.Tests
{
    public class UnitsTests : IDisposable
    {
        public void Dispose()
        {
            Host.hostSetVar("LUNITS", "2");
            Host.hostSetVar("LUPREC", "4");
            Host.hostSetVar("AUPREC", "0");
            Host.hostSetVar("ANGBASE", "0");
        }

        [Fact]
        public void DistancesAndAnglesConvertBothWaysInTheFormatGiven()
        {
            // 18.5 inches is 1 foot and 6.5 inches, written with precision 2 as 1'-6 1/2".
            Assert.Equal("1'-6 1/2\"", Converter.DistanceToString(18.5, DistanceUnitFormat.Architectural, 2));
            Assert.Equal(18.5, Converter.StringToDistance("1'-6 1/2\"", DistanceUnitFormat.Architectural), 9);
            // 45.5125 degrees is 45 degrees plus 0.5125 × 60 = 30.75 minutes, that is 30 minutes
            // and 45 seconds, hence 45d30'45".
            double radians = 45.5125 * Math.PI / 180;
            Assert.Equal("45d30'45\"", Converter.AngleToString(radians, AngularUnitFormat.DegreesMinutesSeconds, 4));
            Assert.Equal(radians, Converter.StringToAngle("45d30'45\"", AngularUnitFormat.DegreesMinutesSeconds), 9);
        }

        [Fact]
        public void CurrentTakesTheHostsUnitsAndTheRawAngleIgnoresTheBase()
        {
            Host.hostSetVar("LUNITS", "4");
            Host.hostSetVar("LUPREC", "2");
            // The same architectural text as the explicit call shows that the current format
            // follows LUNITS 4 and LUPREC 2; parsing also accepts the form without dash and inch
            // mark.
            Assert.Equal("1'-6 1/2\"", Converter.DistanceToString(18.5));
            Assert.Equal(18.5, Converter.StringToDistance("1'6 1/2"));
            // The invariant culture keeps the decimal point when the value is written for the
            // host. StringToAngle adds the π/2 base to "0", StringToRawAngle does not, and
            // formatting π/2 subtracts the base again, giving "0".
            Host.hostSetVar("ANGBASE", (Math.PI / 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(Math.PI / 2, Converter.StringToAngle("0"), 9);
            Assert.Equal(0.0, Converter.StringToRawAngle("0"), 9);
            Assert.Equal("0", Converter.AngleToString(Math.PI / 2, AngularUnitFormat.Current, -1));
        }

        [Fact]
        public void TextThatIsNotANumberIsAnError()
        {
            // Text that does not parse throws, as does feet-and-inches text read as degrees.
            Assert.Throws<Teigha.Runtime.Exception>(() => Converter.StringToDistance("twelve"));
            Assert.Throws<Teigha.Runtime.Exception>(() => Converter.StringToAngle("1'-6\"", AngularUnitFormat.Degrees));
        }

        [Fact]
        public void PromptDefaultsAreShownInTheirUnits()
        {
            Host.hostSetVar("LUNITS", "4");
            Host.hostSetVar("LUPREC", "2");
            // Each default appears in its own format: the distance in architectural units, the
            // plain double with LUPREC's two decimals, and π/2 as 90 degrees.
            Assert.Equal("Length <1'-6 1/2\">: ", new PromptDistanceOptions("Length") { DefaultValue = 18.5 }.FormatPrompt());
            Assert.Equal("Scale <2.50>: ", new PromptDoubleOptions("Scale") { DefaultValue = 2.5 }.FormatPrompt());
            Assert.Equal("Angle <90>: ", new PromptAngleOptions("Angle") { DefaultValue = Math.PI / 2 }.FormatPrompt());
        }
    }
}
