// Stand-in for the handheld's on-screen keyboard (Microsoft.WindowsCE.Forms.InputPanel), which
// exists only on Windows CE. It keeps the Enabled flag that the screens set; nothing is shown.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
