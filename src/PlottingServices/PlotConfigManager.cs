using System.Collections.Specialized;
using System.IO;

namespace LanlaZa.PlottingServices
{
	/// <summary>
    /// Provides the names of the available plot styles.
    /// </summary>
    public sealed partial class PlotConfigManager
    {
        #region Constructor(s)
        /// <summary>
        /// This class is marked as sealed and contains only static members and should not be instanted.
        /// </summary>
        private PlotConfigManager()
        {
        }
        #endregion
        #region Member(s)
        /// <summary>
        /// Gets all .ctb (color-dependent) plot style names.
        /// </summary>
        public static StringCollection ColorDependentPlotStyles
        {
            get
            {
                // The flag picks the plot-style family: true selects the color-dependent (.ctb)
                // set.
                return GetPlotStyles(true);
            }
        } // PlotConfigManager.ColorDependentPlotStyles

        /// <summary>
        /// Gets all .stb (named) plot style names.
        /// </summary>
        public static StringCollection NamedPlotStyles
        {
            get
            {
                // False selects the named (.stb) set. Each read calls GetPlotStyles again rather
                // than keeping a stored collection.
                return GetPlotStyles(false);
            }
        } // PlotConfigManager.NamedPlotStyles

        /// <summary>
        /// The names of the color-dependent (.ctb) or named (.stb) plot style files in the host's
        /// plot style folder, sorted.
        /// </summary>
        private static unsafe StringCollection GetPlotStyles(bool colorDependent)
        {
            StringCollection styles = new StringCollection();
            string folder = new string(Module1.icedGetPlotStylesPath());
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder, colorDependent ? "*.ctb" : "*.stb");
                System.Array.Sort(files, System.StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    styles.Add(Path.GetFileName(file));
                }
            }
            return styles;
        }
        #endregion
    } // class PlotConfigManager
} // namespace LanlaZa.PlottingServices
