// Stand-in for the third-party Dotnetrix.Controls.TrackBar that the designer and MainForm use.
// It is the stock track bar, except that it accepts the transparent BackColor they give it.
using System.Windows.Forms;

namespace Dotnetrix.Controls
{
    public class TrackBar : System.Windows.Forms.TrackBar
    {
        public TrackBar()
        {
            // The stock track bar refuses Color.Transparent unless this style is set.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
