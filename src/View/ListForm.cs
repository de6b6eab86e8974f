/*
 * Shows a modal picker over strings supplied by the caller. The constructor copies them into
 * CbxItems, selects the first and enables the controls only when there is something to pick. The
 * caller reads SelectedValue after an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.View
{
  /// <summary>
  /// Modal dialog for picking one string. Read SelectedValue after it returns OK.
  /// </summary>
  internal sealed class ListForm : Form
  {
    /// <summary>
    /// The sequence is enumerated only once, in the constructor, so later changes to it never reach
    /// the list.
    /// </summary>
    private readonly IEnumerable<string> items;

    private System.ComponentModel.IContainer components;
    private Button BtnAccept;
    private Button BtnCancel;
    private ComboBox CbxItems;
    private Label LblInfo;

    /// <summary>
    /// Passes straight through to LblInfo, so the prompt can be set after construction.
    /// </summary>
    public string Info
    {
      get => LblInfo.Text;
      set => LblInfo.Text = value;
    }

    /// <summary>
    /// This is null when nothing is selected.
    /// </summary>
    public string SelectedValue => CbxItems.SelectedItem as string;

    public ListForm(IEnumerable<string> items)
    {
      // An empty sequence is allowed. It leaves the list and the accept button disabled, so only
      // cancel works.
      if(items == null)
        throw new ArgumentNullException("items");

      this.items = items;
      // This must come first, because CbxItems does not exist until it runs.
      InitializeComponent();

      foreach(string item in this.items)
        CbxItems.Items.Add(item);

      // The first item is preselected so that accept can be used straight away.
      if(CbxItems.Items.Count > 0)
        CbxItems.SelectedItem = CbxItems.Items[0];
      CbxItems.Enabled = (CbxItems.Items.Count > 0);
      BtnAccept.Enabled = (CbxItems.Items.Count > 0);
    }

    private void CbxItems_SelectedIndexChanged(object s, EventArgs e)
    {
      // Wired to CbxItems. Accept stays enabled only while an item is selected.
      BtnAccept.Enabled = (CbxItems.SelectedItem != null);
    }

    private void BtnAccept_Click(object s, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    private void BtnCancel_Click(object s, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton and CancelButton tie Enter and Escape to BtnAccept and BtnCancel.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ListForm));
      this.BtnAccept = new System.Windows.Forms.Button();
      this.BtnCancel = new System.Windows.Forms.Button();
      this.CbxItems = new System.Windows.Forms.ComboBox();
      this.LblInfo = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // BtnAccept
      // 
      resources.ApplyResources(this.BtnAccept, "BtnAccept");
      this.BtnAccept.Name = "BtnAccept";
      this.BtnAccept.UseVisualStyleBackColor = true;
      this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
      // 
      // BtnCancel
      // 
      resources.ApplyResources(this.BtnCancel, "BtnCancel");
      this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.BtnCancel.Name = "BtnCancel";
      this.BtnCancel.UseVisualStyleBackColor = true;
      this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
      // 
      // CbxItems
      // 
      resources.ApplyResources(this.CbxItems, "CbxItems");
      this.CbxItems.FormattingEnabled = true;
      this.CbxItems.Name = "CbxItems";
      this.CbxItems.SelectedIndexChanged += new System.EventHandler(this.CbxItems_SelectedIndexChanged);
      // 
      // LblInfo
      // 
      resources.ApplyResources(this.LblInfo, "LblInfo");
      this.LblInfo.BackColor = System.Drawing.SystemColors.Control;
      this.LblInfo.Name = "LblInfo";
      // 
      // ListForm
      // 
      this.AcceptButton = this.BtnAccept;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.CancelButton = this.BtnCancel;
      this.Controls.Add(this.LblInfo);
      this.Controls.Add(this.CbxItems);
      this.Controls.Add(this.BtnAccept);
      this.Controls.Add(this.BtnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ListForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }
  }
}
