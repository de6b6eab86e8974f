#region Using Directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Norvovex.App;
#endregion

namespace Norvovex.View
{
  /// <summary>
  /// A sober and clean splash screen for StartIt.
  /// </summary>
  internal sealed class StartupForm : Form
  {
    private readonly BackgroundWorker worker;

    private IContainer components = null;
    private ProgressBar PbrProgress;
    private PictureBox PbxBackground;
    private PictureBox PbxIcon;
    private Label LblVersion;
    private Label LblCopyright;
    private PictureBox PbxName;
    
    public Image Icon
    {
      get { return PbxIcon.Image; }
      set { PbxIcon.Image = value; }
    }

    /// <summary>
    /// Null or empty hides the label. Otherwise the label is reparented onto the background picture
    /// box, so it is drawn on top of it.
    /// </summary>
    private string Copyright
    {
      set
      {
        LblCopyright.Visible = !string.IsNullOrEmpty(value);
        LblCopyright.Text    = value;
        LblCopyright.Parent  = PbxBackground;
      }
    }

    public Image Product
    {
      set
      {
        PbxName.Visible = value != null;
        if (value == null)
          return;
        
        PbxName.Image = value;
        PbxName.Parent = this.PbxBackground;
      }
    }
    
    private string Version
    {
      set
      {
        if (string.IsNullOrEmpty(value))
        { LblVersion.Visible = false; return; }
        
        // Parse version for display purposes
        string[] tokens = value.Split(new char[] { '.' }, 4);

        // Set product version label
        LblVersion.Visible = true;
        LblVersion.Text    = String.Format(
          "Version {0}.{1}\r\n{2}{3}", tokens[0], tokens[1], tokens[2], tokens[3]);
        LblVersion.Parent  = PbxBackground;
      }
    }

    /// <summary>
    /// The handlers are attached before the worker can start, which happens only in Form_Load, so
    /// no report or completion is missed.
    /// </summary>
    public StartupForm(BackgroundWorker worker, AppInfo info)
    {
      if (worker == null)
        throw new ArgumentNullException("worker");
      if (info == null)
        throw new ArgumentNullException("info");
      
      this.worker = worker;
      this.worker.ProgressChanged +=
        new ProgressChangedEventHandler(Worker_ProgressChanged);

      this.worker.RunWorkerCompleted +=
        new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);

      InitializeComponent();

      this.Copyright = info.Copyright;
      this.Version   = info.Version;
    }

    private void Form_Load(object s, EventArgs e)
    {
      this.worker.RunWorkerAsync();
    }

    private void Worker_ProgressChanged(
      object s, ProgressChangedEventArgs e)
    {
      PbrProgress.Value = e.ProgressPercentage;
    }

    private void Worker_RunWorkerCompleted(
      object s, RunWorkerCompletedEventArgs e)
    {
      // The completion handler does not read the event arguments, so the form closes the same way
      // whether the work finished normally, failed or was cancelled.
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.PbrProgress   = new ProgressBar();
      this.PbxBackground = new PictureBox();
      this.PbxIcon       = new PictureBox();
      this.LblVersion    = new Label();
      this.LblCopyright  = new Label();
      this.PbxName       = new PictureBox();
      ((ISupportInitialize)this.PbxBackground).BeginInit();
      ((ISupportInitialize)this.PbxIcon).BeginInit();
      ((ISupportInitialize)this.PbxName).BeginInit();
      this.SuspendLayout();
      // 
      // PbrProgress
      // 
      this.PbrProgress.BackColor = Color.Black;
      this.PbrProgress.Dock      = DockStyle.Bottom;
      this.PbrProgress.Location  = new Point(0, 217);
      this.PbrProgress.Name      = "PbrProgress";
      this.PbrProgress.Size      = new Size(480, 23);
      this.PbrProgress.Style     = ProgressBarStyle.Continuous;
      this.PbrProgress.TabIndex  = 2;
      // 
      // PbxBackground
      // 
      this.PbxBackground.BackColor       = Color.Transparent;
      this.PbxBackground.BackgroundImage = Properties.Resources.StartupForm_Background;
      this.PbxBackground.Dock            = DockStyle.Fill;
      this.PbxBackground.Location        = new Point(0, 0);
      this.PbxBackground.Name            = "PbxBackground";
      this.PbxBackground.Size            = new Size(480, 240);
      this.PbxBackground.TabIndex        = 1;
      this.PbxBackground.TabStop         = false;
      // 
      // PbxIcon
      // 
      this.PbxIcon.BackColor = Color.Black;
      this.PbxIcon.Location  = new Point(12, 12);
      this.PbxIcon.Name      = "PbxIcon";
      this.PbxIcon.Size      = new Size(64, 64);
      this.PbxIcon.TabIndex  = 2;
      this.PbxIcon.TabStop   = false;
      // 
      // LblVersion
      // 
      this.LblVersion.Font      = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.LblVersion.ForeColor = Color.White;
      this.LblVersion.Location  = new Point(12, 154);
      this.LblVersion.Margin    = new Padding(3, 0, 0, 0);
      this.LblVersion.Name      = "LblVersion";
      this.LblVersion.Size      = new Size(260, 40);
      this.LblVersion.TabIndex  = 0;
      this.LblVersion.TextAlign = ContentAlignment.MiddleLeft;
      this.LblVersion.Visible   = false;
      // 
      // LblCopyright
      // 
      this.LblCopyright.Font      = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.LblCopyright.ForeColor = Color.White;
      this.LblCopyright.Location  = new Point(12, 194);
      this.LblCopyright.Margin    = new Padding(3, 0, 0, 0);
      this.LblCopyright.Name      = "LblCopyright";
      this.LblCopyright.Size      = new Size(200, 20);
      this.LblCopyright.TabIndex  = 1;
      this.LblCopyright.TextAlign = ContentAlignment.BottomLeft;
      this.LblCopyright.Visible   = false;
      // 
      // PbxName
      // 
      this.PbxName.Location = new Point(12, 82);
      this.PbxName.Name     = "PbxName";
      this.PbxName.Size     = new Size(240, 52);
      this.PbxName.TabIndex = 5;
      this.PbxName.TabStop  = false;
      // 
      // StartupForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode       = AutoScaleMode.Font;
      this.ClientSize          = new Size(480, 240);
      this.ControlBox          = false;
      this.Controls.Add(this.PbxName);
      this.Controls.Add(this.LblCopyright);
      this.Controls.Add(this.LblVersion);
      this.Controls.Add(this.PbxIcon);
      this.Controls.Add(this.PbrProgress);
      this.Controls.Add(this.PbxBackground);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name            = "StartupForm";
      this.ShowIcon        = false;
      this.ShowInTaskbar   = false;
      this.StartPosition   = FormStartPosition.CenterScreen;
      this.Text            = "StartupForm";
      this.Load += new EventHandler(this.Form_Load);
      ((ISupportInitialize)this.PbxBackground).EndInit();
      ((ISupportInitialize)this.PbxIcon).EndInit();
      ((ISupportInitialize)this.PbxName).EndInit();
      this.ResumeLayout(false);
    }
  }
}
