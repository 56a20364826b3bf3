using RenveNex;

namespace QuotaControl
{
    /// <summary>The quota bar of Preferences: the used percent painted by its painter, with QuotaText over it.</summary>
    public class QuotaBar : ProgressBarEx
    {
        public string QuotaText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
