namespace Norvovex.Components.Playing.Video
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    #region Using Directives

    using Properties;

    #endregion

    /// <summary>
    /// The settings page of a video output: where its display window stands and how big it is.
    /// It edits the collection it is given, which its editor saves.
    /// </summary>
    public class VideoOutputControl : UserControl
    {
        private readonly PropertyCollection properties;

        private NumericUpDown NumTop;
        private NumericUpDown NumLeft;
        private NumericUpDown NumWidth;
        private NumericUpDown NumHeight;

        public VideoOutputControl(PropertyCollection properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;

            InitializeComponent();

            NumTop.Value = properties.GetInt32(VideoOutput.TagTop);
            NumLeft.Value = properties.GetInt32(VideoOutput.TagLeft);
            NumWidth.Value = properties.GetInt32(VideoOutput.TagWidth);
            NumHeight.Value = properties.GetInt32(VideoOutput.TagHeight);

            // Bound after the values are read, so reading them writes nothing back.
            NumTop.ValueChanged += Num_ValueChanged;
            NumLeft.ValueChanged += Num_ValueChanged;
            NumWidth.ValueChanged += Num_ValueChanged;
            NumHeight.ValueChanged += Num_ValueChanged;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            NumTop = AddField(Resources.RegionGrid_Top, 0, 0, -10000);
            NumLeft = AddField(Resources.RegionGrid_Left, 1, 0, -10000);
            NumWidth = AddField(Resources.RegionGrid_Width, 0, 1, 1);
            NumHeight = AddField(Resources.RegionGrid_Height, 1, 1, 1);

            Size = new Size(380, 64);

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// A label and its box, in a grid of two columns and two rows.
        /// </summary>
        private NumericUpDown AddField(string text, int column, int row, int minimum)
        {
            var label = new Label
            {
                AutoSize = true,
                Location = new Point(8 + column * 190, 10 + row * 28),
                Text = text
            };
            var box = new NumericUpDown
            {
                Location = new Point(80 + column * 190, 6 + row * 28),
                Size = new Size(90, 20),
                Minimum = minimum,
                Maximum = 10000
            };

            Controls.Add(label);
            Controls.Add(box);

            return box;
        }

        private void Num_ValueChanged(object s, EventArgs e)
        {
            properties.SetInt32(VideoOutput.TagTop, (int)NumTop.Value);
            properties.SetInt32(VideoOutput.TagLeft, (int)NumLeft.Value);
            properties.SetInt32(VideoOutput.TagWidth, (int)NumWidth.Value);
            properties.SetInt32(VideoOutput.TagHeight, (int)NumHeight.Value);
        }
    }
}
