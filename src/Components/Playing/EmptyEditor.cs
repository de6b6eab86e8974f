using System.Windows.Forms;

namespace Norvovex.Components.Playing
{
    /// <summary>
    /// The settings dialog of a player that has no settings.
    /// </summary>
    public class EmptyEditor : Form
    {
        public EmptyEditor()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(240, 80);
        }
    }
}
