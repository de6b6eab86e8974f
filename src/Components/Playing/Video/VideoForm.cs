using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norvovex.Components.Playing.View;

namespace Norvovex.Components.Playing.Video
{
    /// <summary>
    /// The display window of one language: one text area per region of the project, over the
    /// caption background colour.
    /// </summary>
    public sealed partial class VideoForm : Form
    {
        #region Fields
        /// <summary>
        /// Every open display window, so a new background colour reaches them all.
        /// </summary>
        private static readonly List<VideoForm> forms = new List<VideoForm>();
        private static Color backgroundColor = Color.Black;

        /// <summary>
        /// Raised when the background colour is picked in a display window's own menu.
        /// </summary>
        public static Action<Color> onBackgroundColorChange;

        private readonly IDictionary<Region, TextRegionControl> regionControls;
        private bool showRegions;
        #endregion

        #region Constructors
        public VideoForm()
        {
            InitializeComponent();

            regionControls = new Dictionary<Region, TextRegionControl>();
            BackColor = backgroundColor;

            lock (forms)
                forms.Add(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies the colour to every open display window and keeps it for the next ones. It
        /// does not raise onBackgroundColorChange: that handler calls back here.
        /// </summary>
        public static void SetBackgroundColor(Color color)
        {
            backgroundColor = color;

            VideoForm[] open;
            lock (forms)
                open = forms.ToArray();

            foreach (VideoForm form in open)
                form.BackColor = color;
        }

        public void Init(RegionGroup regions)
        {
            foreach (Region region in regions)
                AddRegionControl(region);
        }

        public void AddRegionControl(Region region)
        {
            var control = new TextRegionControl(region) { ShowOutline = showRegions };

            regionControls.Add(region, control);
            Controls.Add(control);
        }

        public void RemoveRegionControl(Region region)
        {
            TextRegionControl control;
            if (!regionControls.TryGetValue(region, out control)) return;

            regionControls.Remove(region);
            Controls.Remove(control);
            control.Dispose();
        }

        public TextRegionControl GetRegionControl(Region region)
        {
            return regionControls[region];
        }

        /// <summary>
        /// True takes the window's border and title bar away, false gives them back.
        /// </summary>
        public void ItmHideBorder_CheckedChanged(bool value)
        {
            FormBorderStyle = value ? FormBorderStyle.None : FormBorderStyle.Sizable;
            ItmHideBorder.Checked = value;
        }

        /// <summary>
        /// True outlines every region's text area, false hides the outlines.
        /// </summary>
        public void ItmShowRegions_Click(bool value)
        {
            showRegions = value;
            foreach (TextRegionControl control in regionControls.Values)
                control.ShowOutline = value;
            ItmShowRegions.Checked = value;
        }
        #endregion

        #region Event handlers
        private void ItmHideBorder_CheckedChanged(object s, EventArgs e)
        {
            ItmHideBorder_CheckedChanged(ItmHideBorder.Checked);
        }

        private void ItmShowRegions_Click(object s, EventArgs e)
        {
            ItmShowRegions_Click(ItmShowRegions.Checked);
        }

        private void Form_FormClosing(object s, FormClosingEventArgs e)
        {
            // A close by the user only hides the window, so the same one is shown again with its
            // regions and place; it is released through an explicit Dispose, or closed by an
            // application exit or Windows shutdown.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Hide();
        }

        private void ItmBackgroundColor_Click(object s, EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = backgroundColor })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                if (onBackgroundColorChange != null)
                    onBackgroundColorChange(dialog.Color);
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            lock (forms)
                forms.Remove(this);

            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
