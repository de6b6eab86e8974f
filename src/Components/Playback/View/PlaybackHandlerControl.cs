using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Norvovex.Playback;
using Norvovex.Properties;

namespace Norvovex.Components.Playback.View
{
  /// <summary>
  /// One running cue in the player window's active-cue panel: its number, info and preview in the
  /// window's language, the position its player reports, and buttons that stop it and pause or
  /// resume it. Only dynamic cues can be paused, as PlaybackHandler does.
  /// </summary>
  public class PlaybackHandlerControl : UserControl
  {
    private readonly PlaybackHandler handler;

    private bool paused;

    private Label LblIndex;
    private PictureBox PbxPreview;
    private Label LblInfo;
    private Label LblPosition;
    private Button BtnPause;
    private Button BtnStop;
    private Timer TmrPosition;

    public PlaybackHandler Handler
    {
      get { return handler; }
    }

    public PlaybackHandlerControl(PlaybackHandler handler, Language language)
    {
      if (handler == null)
        throw new ArgumentNullException("handler");

      this.handler = handler;

      InitializeComponent();

      Cue cue = handler.Cue;

      // A cue played from outside the track, as the immediate window's, has no number.
      LblIndex.Text = (cue.Index == -1)
        ? "-"
        : (cue.Index + 1).ToString(CultureInfo.InvariantCulture);
      LblInfo.Text = cue.GetInfo(language);
      PbxPreview.Image = cue.GetPreview(language);
      BtnPause.Enabled = cue.IsDynamic;

      UpdatePosition();
      TmrPosition.Start();
    }

    private void InitializeComponent()
    {
      LblIndex = new Label();
      PbxPreview = new PictureBox();
      LblInfo = new Label();
      LblPosition = new Label();
      BtnPause = new Button();
      BtnStop = new Button();
      TmrPosition = new Timer();

      SuspendLayout();

      // The number and the preview above; the position, the info and the buttons below.
      LblIndex.Location = new Point(4, 4);
      LblIndex.Size = new Size(44, 40);
      LblIndex.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
      LblIndex.TextAlign = ContentAlignment.MiddleCenter;

      PbxPreview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      PbxPreview.Location = new Point(52, 4);
      PbxPreview.Size = new Size(264, 40);
      PbxPreview.SizeMode = PictureBoxSizeMode.Zoom;

      LblPosition.Location = new Point(4, 48);
      LblPosition.Size = new Size(88, 28);
      LblPosition.TextAlign = ContentAlignment.MiddleLeft;

      LblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      LblInfo.AutoEllipsis = true;
      LblInfo.Location = new Point(96, 48);
      LblInfo.Size = new Size(100, 28);
      LblInfo.TextAlign = ContentAlignment.MiddleLeft;

      BtnPause.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      BtnPause.FlatStyle = FlatStyle.Flat;
      BtnPause.FlatAppearance.BorderColor = Color.White;
      BtnPause.Location = new Point(200, 47);
      BtnPause.Size = new Size(56, 30);
      BtnPause.TabStop = false;
      BtnPause.Text = "Pause";
      BtnPause.Click += BtnPause_Click;

      BtnStop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      BtnStop.FlatStyle = FlatStyle.Flat;
      BtnStop.FlatAppearance.BorderColor = Color.White;
      BtnStop.Image = Resources.Stop_Inv;
      BtnStop.Location = new Point(260, 47);
      BtnStop.Size = new Size(56, 30);
      BtnStop.TabStop = false;
      BtnStop.Text = "Stop";
      BtnStop.Click += BtnStop_Click;

      // About ten updates a second, as the window's clock.
      TmrPosition.Interval = 100;
      TmrPosition.Tick += TmrPosition_Tick;

      BackColor = Color.Black;
      ForeColor = Color.White;
      Size = new Size(320, 80);
      Controls.Add(LblIndex);
      Controls.Add(LblPosition);
      Controls.Add(PbxPreview);
      Controls.Add(LblInfo);
      Controls.Add(BtnPause);
      Controls.Add(BtnStop);

      ResumeLayout(false);
    }

    /// <summary>
    /// A player that reports no position shows 0; a stopped cue shows nothing.
    /// </summary>
    private void UpdatePosition()
    {
      int position = handler.Position;
      if (position < 0)
      {
        LblPosition.Text = string.Empty;
        return;
      }

      var timespan = TimeSpan.FromMilliseconds(position);
      LblPosition.Text = string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}:{2:00}.{3:000}",
        timespan.Hours, timespan.Minutes, timespan.Seconds, timespan.Milliseconds);
    }

    private void TmrPosition_Tick(object s, EventArgs e)
    {
      UpdatePosition();
    }

    private void BtnPause_Click(object s, EventArgs e)
    {
      if (paused)
        handler.Resume();
      else
        handler.Pause();

      paused = !paused;
      BtnPause.Text = paused ? "Resume" : "Pause";
    }

    private void BtnStop_Click(object s, EventArgs e)
    {
      handler.Stop();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        TmrPosition.Dispose();

      base.Dispose(disposing);
    }
  }
}
