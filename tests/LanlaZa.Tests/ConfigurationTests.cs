/*
 * Checks what the host reports and keeps for configuration. It covers typed system variables and
 * the registry root, properties of the current profile that persist from one open to the next,
 * subsections that can be created, opened and deleted, a dialog's section stored under the
 * profile, and the names of the plot style files.
 */
using System;
using LanlaZa.ApplicationServices;
using LanlaZa.ApplicationServices.Core;
using LanlaZa.Internal;
using LanlaZa.PlottingServices;
using Xunit;

namespace LanlaZa.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void SystemVariablesAndTheRegistryRootComeFromTheHost()
        {
            // Each variable comes back boxed in its own type: a string for CPROFILE, a short for
            // LUNITS and a double for ANGBASE, so comparing LUNITS with an int 2 would fail.
            Assert.Equal("Default", Application.GetSystemVariable("CPROFILE"));
            Assert.Equal((short)2, Application.GetSystemVariable("LUNITS"));
            Assert.Equal(0.0, Application.GetSystemVariable("ANGBASE"));
            // An unknown name throws the runtime exception rather than returning null.
            Assert.Throws<Teigha.Runtime.Exception>(() => Application.GetSystemVariable("NOSUCHVAR"));
            Assert.Equal("Software\\LanlaZa\\StandIn", Enviroments.UserRegistryProductRootKey);
        }

        [Fact]
        public void APropertyWrittenAndClosedIsReadBackAndNullDeletesIt()
        {
            using (IConfigurationSection profile = Application.UserConfigurationManager.OpenCurrentProfile())
            {
                profile.WriteProperty("TestColor", "Blue");
                profile.WriteProperty("TestCount", 3);
                // The values are closed before the section is disposed, and the second open
                // expects to read them back.
                profile.Close();
            }
            using (IConfigurationSection profile = Application.UserConfigurationManager.OpenCurrentProfile())
            {
                Assert.Equal("Blue", profile.ReadProperty("TestColor", null));
                Assert.Equal(3, profile.ReadProperty("TestCount", 0));
                // Writing null removes the property, just as Delete does for TestCount below; a
                // later read then returns the caller's default, "none" here.
                profile.WriteProperty("TestColor", null);
                profile.Delete("TestCount");
                Assert.False(profile.Contains("TestColor"));
                Assert.Equal("none", profile.ReadProperty("TestCount", "none"));
            }
        }

        [Fact]
        public void SubsectionsAreCreatedOnceOpenedWhenTheyExistAndDeleted()
        {
            using (IConfigurationSection global = Application.UserConfigurationManager.OpenGlobalSection())
            {
                // The section is removed first so the test starts from a known state; the test
                // expects no error when it is already absent.
                global.DeleteSubsection("TestSection");
                // A missing subsection opens as null rather than throwing.
                Assert.Null(global.OpenSubsection("TestSection"));
                using (IConfigurationSection created = global.CreateSubsection("TestSection"))
                    created.WriteProperty("Size", "10");
                // Creating a name that already exists throws ArgumentException instead of
                // reopening it.
                Assert.Throws<ArgumentException>(() => global.CreateSubsection("TestSection"));
                using (IConfigurationSection opened = global.OpenSubsection("TestSection"))
                    Assert.Equal("10", opened.ReadProperty("Size", null));
                Assert.True(global.ContainsSubsection("TestSection"));
                global.DeleteSubsection("TestSection");
                Assert.False(global.ContainsSubsection("TestSection"));
            }
            // A dialog section is keyed by the owner's full type name, so this one lands under the
            // profile as "Dialogs\LanlaZa.Tests.ConfigurationTests".
            using (IConfigurationSection dialog = Application.UserConfigurationManager.OpenDialogSection(this))
                dialog.WriteProperty("Left", "12");
            using (IConfigurationSection profile = Application.UserConfigurationManager.OpenCurrentProfile())
                Assert.True(profile.ContainsSubsection("Dialogs\\" + GetType().FullName));
        }

        [Fact]
        public void PlotStyleListsNameTheFilesOfEachKind()
        {
            // The two lists are split by kind, the .ctb files in one and the .stb file in the
            // other, each in the order given here.
            Assert.Equal(new[] { "grayscale.ctb", "monochrome.ctb" }, PlotConfigManager.ColorDependentPlotStyles.Cast());
            Assert.Equal(new[] { "standard.stb" }, PlotConfigManager.NamedPlotStyles.Cast());
        }
    }

    internal static class StringCollections
    {
        /// <summary>
        /// Copies the collection into an array so Assert.Equal can compare it element by element
        /// with a string array; an empty collection gives an empty array.
        /// </summary>
        public static string[] Cast(this System.Collections.Specialized.StringCollection strings)
        {
            var array = new string[strings.Count];
            strings.CopyTo(array, 0);
            return array;
        }
    }
}
