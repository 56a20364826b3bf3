using System.Windows.Forms;

namespace CalteRix.Windows.MACUI
{
    /// <summary>The bandwidth track bar of Preferences; Preferences handles it as a TrackBar.</summary>
    public class MACTrackBar : TrackBar
    {
    }
}
