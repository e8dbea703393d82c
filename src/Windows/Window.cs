/*
 * Holds the State enumeration of window display states: normal, minimized and maximized.
 */
namespace LanlaZa.Windows
{
    public class Window
    {

        public enum State
        {
            Normal,
            Minimized,
            Maximized
        }
    }
}
