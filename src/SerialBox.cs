using System;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
    // Text box for registration strings (base string, password)
    public class SerialBox : TextBox
    {
        // Keeps capital letters only: small letters become capitals, other characters are dropped
        public bool CaptleLettersOnly { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (CaptleLettersOnly)
            {
                string filtered = new string(Text.ToUpperInvariant().Where(c => c >= 'A' && c <= 'Z').ToArray());
                if (filtered != Text)
                {
                    int caret = Math.Min(SelectionStart, filtered.Length);
                    Text = filtered;
                    SelectionStart = caret;
                    return;
                }
            }
            base.OnTextChanged(e);
        }
    }
}
