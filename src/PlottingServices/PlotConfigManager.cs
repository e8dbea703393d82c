using System.Collections.Specialized;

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

        private static StringCollection GetPlotStyles(bool colorDependent)
        {
            throw new System.NotImplementedException();
        }
        #endregion
    } // class PlotConfigManager
} // namespace LanlaZa.PlottingServices
