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

        [Theory]
        [InlineData(DistanceUnitFormat.Scientific, 2, 1230, "1.23E+03")]
        [InlineData(DistanceUnitFormat.Decimal, 2, 12.35, "12.35")]
        [InlineData(DistanceUnitFormat.Engineering, 1, 18.5, "1'-6.5\"")]
        [InlineData(DistanceUnitFormat.Architectural, 2, 18.5, "1'-6 1/2\"")]
        [InlineData(DistanceUnitFormat.Fractional, 3, 12.375, "12 3/8")]
        public void DistancesConvertBothWaysInEachFormat(DistanceUnitFormat format, int precision, double value, string text)
        {
            Assert.Equal(text, Converter.DistanceToString(value, format, precision));
            Assert.Equal(value, Converter.StringToDistance(text, format), 9);
        }

        [Theory]
        [InlineData(AngularUnitFormat.Degrees, 2, 45.0, "45.00")]
        [InlineData(AngularUnitFormat.DegreesMinutesSeconds, 4, 45.5125, "45d30'45\"")]
        [InlineData(AngularUnitFormat.Grads, 1, 90.0, "100.0g")]
        [InlineData(AngularUnitFormat.Radians, 2, 85.943669269623484, "1.50r")]
        [InlineData(AngularUnitFormat.Surveyor, 0, 135.0, "N 45d W")]
        public void AnglesConvertBothWaysInEachFormat(AngularUnitFormat format, int precision, double degrees, string text)
        {
            double radians = degrees * Math.PI / 180;
            Assert.Equal(text, Converter.AngleToString(radians, format, precision));
            Assert.Equal(radians, Converter.StringToAngle(text, format), 9);
        }

        [Fact]
        public void CurrentTakesTheHostsUnitsAndTheRawAngleIgnoresTheBase()
        {
            Host.hostSetVar("LUNITS", "4");
            Host.hostSetVar("LUPREC", "2");
            Assert.Equal("1'-6 1/2\"", Converter.DistanceToString(18.5));
            Assert.Equal(18.5, Converter.StringToDistance("1'6 1/2"));
            Host.hostSetVar("ANGBASE", (Math.PI / 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(Math.PI / 2, Converter.StringToAngle("0"), 9);
            Assert.Equal(0.0, Converter.StringToRawAngle("0"), 9);
            Assert.Equal("0", Converter.AngleToString(Math.PI / 2, AngularUnitFormat.Current, -1));
        }

        [Fact]
        public void TextThatIsNotANumberIsAnError()
        {
            Assert.Throws<Teigha.Runtime.Exception>(() => Converter.StringToDistance("twelve"));
            Assert.Throws<Teigha.Runtime.Exception>(() => Converter.StringToAngle("1'-6\"", AngularUnitFormat.Degrees));
        }

        [Fact]
        public void PromptDefaultsAreShownInTheirUnits()
        {
            Host.hostSetVar("LUNITS", "4");
            Host.hostSetVar("LUPREC", "2");
            Assert.Equal("Length <1'-6 1/2\">: ", new PromptDistanceOptions("Length") { DefaultValue = 18.5 }.FormatPrompt());
            Assert.Equal("Scale <2.50>: ", new PromptDoubleOptions("Scale") { DefaultValue = 2.5 }.FormatPrompt());
            Assert.Equal("Angle <90>: ", new PromptAngleOptions("Angle") { DefaultValue = Math.PI / 2 }.FormatPrompt());
            Assert.Equal("Radius <3\">: ", new JigPromptDistanceOptions("Radius") { DefaultValue = 3 }.FormatPrompt());
        }
    }
}
