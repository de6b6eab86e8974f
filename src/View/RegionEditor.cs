/*
 * Edits a Region in a modal dialog: its id, position, size, alignment, maximum length, adjust flag
 * and description. The constructor keeps the region, builds the controls and copies the region's
 * values into them. On Accept, every control value is written back into the same region before the
 * region's validator runs, and the dialog closes with OK only if no error is reported. Cancel
 * closes without writing. The numeric controls set limits in the designer: Top, Left, Width and
 * Height run from 0 to 4096, and the maximum length runs from 20 to 256.
 */
using System;
using System.Windows.Forms;

namespace Norvovex.View
{
    /// <summary>
    /// Provides a mechanisms for editing region settings.
    /// </summary>
    internal sealed class RegionEditor : Form
    {
        /// <summary>
        /// Stores a model of this region.
        /// </summary>
        private readonly Region region;

        /// <summary>
        /// Constructs a new instance of <see cref="RegionEditor"/>.
        /// </summary>
        /// <param name="region">Model of region that will be edited.</param>
        /// <exception cref="ArgumentNullException"/>
        internal RegionEditor(Region region)
        {
            // Null is rejected here, because BindRegion reads the region right after the controls
            // are built.
            if (region == null)
            {
                throw new ArgumentNullException(nameof(region));
            }

            this.region = region;

            // The controls must exist before BindRegion assigns their values.
            this.InitializeComponent();
            this.BindRegion();
        }

        /// <summary>
        /// Binds the tag of a region with the controls.
        /// </summary>
        private void BindRegion()
        {
            this.TbxId.Text = this.region.Id;

            // Each int becomes a decimal Value. A NumericUpDown throws ArgumentOutOfRangeException
            // for a value outside its Minimum and Maximum, so, for example, a Width of 5000 or a
            // MaxLength of 10 stops the constructor here.
            this.NumTop.Value = this.region.Top;
            this.NumLeft.Value = this.region.Left;
            this.NumWidth.Value = this.region.Width;
            this.NumHeight.Value = this.region.Height;

            // The enum's numeric value is used directly as an index into the three alignment
            // items, so only the values 0, 1 and 2 can be shown; a value of 1 selects the second
            // item.
            this.CbxAlignment.SelectedIndex = (int)this.region.Alignment;
            this.NumMaxLength.Value = this.region.MaxLength;
            this.ChxUseAdjust.Checked = this.region.UseAdjust;
            this.TbxDescription.Text = this.region.Description;
        }

        /// <summary>
        /// Updates tag of a region.
        /// </summary>
        private void UpdateRegion()
        {
            this.region.Id = this.TbxId.Text;

            // The explicit cast drops any fractional part of the decimal, for example 120m becomes
            // 120.
            this.region.Top = (int)this.NumTop.Value;
            this.region.Left = (int)this.NumLeft.Value;
            this.region.Width = (int)this.NumWidth.Value;
            this.region.Height = (int)this.NumHeight.Value;

            // This is the reverse of the mapping in BindRegion: the selected index is cast
            // straight back to the enum. If nothing is selected, SelectedIndex is -1, and -1 is
            // cast as it is.
            this.region.Alignment = (TextAlignment)this.CbxAlignment.SelectedIndex;
            this.region.MaxLength = (int)this.NumMaxLength.Value;
            this.region.UseAdjust = this.ChxUseAdjust.Checked;
            this.region.Description = this.TbxDescription.Text;
        }

        /// <summary>
        /// Determinates region validity.
        /// </summary>
        /// <returns>True if region is valid; otherwise, false.</returns>
        private bool ValidateRegion()
        {
            // Validate runs on the values UpdateRegion just wrote, so Result and Message describe
            // the current input.
            this.region.Validator.Validate();

            if (this.region.Validator.Result == ValidationResult.Error)
            {
                UserMessage.ShowError(
                    nameof(RegionEditor),
                    this.region.Validator.Message);

                return false;
            }

            // A warning is displayed but does not block closing.
            if (this.region.Validator.Result == ValidationResult.Warning)
            {
                UserMessage.ShowWarning(
                    nameof(RegionEditor),
                    this.region.Validator.Message);

                return true;
            }

            return true;
        }

        #region ' Event Handlers '

        /// <summary>
        /// Provides processing for when mouse clicked on a button.
        /// </summary>
        /// <param name="s">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void BtnAccept_Click(
            object s,
            EventArgs e)
        {
            // The validator reads the model, so the control values must be copied in first.
            this.UpdateRegion();

            // If validation fails, the dialog stays open with the user's input intact.
            if (!this.ValidateRegion())
            {
                return;
            }

            // OK signals to the ShowDialog caller that the region now holds validated values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Provides processing for when mouse clicked on a button.
        /// </summary>
        /// <param name="s">
        /// An object that triggers the event.
        /// </param>
        /// <param name="e">
        /// An instance of <see cref="EventArgs"/> that provides
        /// additional information about the event.
        /// </param>
        private void BtnClose_Click(
            object s,
            EventArgs e)
        {
            // Closes without calling UpdateRegion. The designer also sets Cancel on the button
            // itself and makes it the form's CancelButton, so the Escape key ends up here.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region ' View '

        /// <summary>
        /// The container is created only when the designer needs it and may stay null, which is why
        /// Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnAccept;
        private System.Windows.Forms.TextBox TbxId;
        private System.Windows.Forms.TextBox TbxDescription;
        private System.Windows.Forms.CheckBox ChxUseAdjust;
        private System.Windows.Forms.Label LblAlignment;
        private System.Windows.Forms.ComboBox CbxAlignment;
        private System.Windows.Forms.Label LblMaxLength;
        private System.Windows.Forms.Label LblId;
        private System.Windows.Forms.Label LblPosition;
        private System.Windows.Forms.Label LblSize;
        private System.Windows.Forms.Label LblOptions;
        private System.Windows.Forms.Label LblDescription;
        private System.Windows.Forms.Label LblUSeAdjust;
        private System.Windows.Forms.NumericUpDown NumLeft;
        private System.Windows.Forms.NumericUpDown NumTop;
        private System.Windows.Forms.NumericUpDown NumWidth;
        private System.Windows.Forms.NumericUpDown NumHeight;
        private System.Windows.Forms.NumericUpDown NumMaxLength;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// <value>True</value> to release both managed and unmanaged resources;
        /// <value>false</value> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, and never from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and configurates the components.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionEditor));
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.TbxId = new System.Windows.Forms.TextBox();
            this.TbxDescription = new System.Windows.Forms.TextBox();
            this.ChxUseAdjust = new System.Windows.Forms.CheckBox();
            this.LblMaxLength = new System.Windows.Forms.Label();
            this.LblAlignment = new System.Windows.Forms.Label();
            this.CbxAlignment = new System.Windows.Forms.ComboBox();
            this.LblId = new System.Windows.Forms.Label();
            this.LblPosition = new System.Windows.Forms.Label();
            this.LblSize = new System.Windows.Forms.Label();
            this.LblOptions = new System.Windows.Forms.Label();
            this.LblDescription = new System.Windows.Forms.Label();
            this.LblUSeAdjust = new System.Windows.Forms.Label();
            this.NumLeft = new System.Windows.Forms.NumericUpDown();
            this.NumTop = new System.Windows.Forms.NumericUpDown();
            this.NumWidth = new System.Windows.Forms.NumericUpDown();
            this.NumHeight = new System.Windows.Forms.NumericUpDown();
            this.NumMaxLength = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.NumLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumMaxLength)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnAccept
            // 
            resources.ApplyResources(this.BtnAccept, "BtnAccept");
            this.BtnAccept.Name = "BtnAccept";
            this.BtnAccept.UseVisualStyleBackColor = true;
            this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
            // 
            // TbxId
            // 
            resources.ApplyResources(this.TbxId, "TbxId");
            this.TbxId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxId.Name = "TbxId";
            // 
            // TbxDescription
            // 
            resources.ApplyResources(this.TbxDescription, "TbxDescription");
            this.TbxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxDescription.Name = "TbxDescription";
            // 
            // ChxUseAdjust
            // 
            resources.ApplyResources(this.ChxUseAdjust, "ChxUseAdjust");
            this.ChxUseAdjust.Name = "ChxUseAdjust";
            this.ChxUseAdjust.UseVisualStyleBackColor = true;
            // 
            // LblMaxLength
            // 
            resources.ApplyResources(this.LblMaxLength, "LblMaxLength");
            this.LblMaxLength.Name = "LblMaxLength";
            // 
            // LblAlignment
            // 
            resources.ApplyResources(this.LblAlignment, "LblAlignment");
            this.LblAlignment.Name = "LblAlignment";
            // 
            // CbxAlignment
            // 
            this.CbxAlignment.FormattingEnabled = true;
            this.CbxAlignment.Items.AddRange(new object[] {
            resources.GetString("CbxAlignment.Items"),
            resources.GetString("CbxAlignment.Items1"),
            resources.GetString("CbxAlignment.Items2")});
            resources.ApplyResources(this.CbxAlignment, "CbxAlignment");
            this.CbxAlignment.Name = "CbxAlignment";
            // 
            // LblId
            // 
            this.LblId.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LblId, "LblId");
            this.LblId.Name = "LblId";
            // 
            // LblPosition
            // 
            resources.ApplyResources(this.LblPosition, "LblPosition");
            this.LblPosition.Name = "LblPosition";
            // 
            // LblSize
            // 
            resources.ApplyResources(this.LblSize, "LblSize");
            this.LblSize.Name = "LblSize";
            // 
            // LblOptions
            // 
            resources.ApplyResources(this.LblOptions, "LblOptions");
            this.LblOptions.Name = "LblOptions";
            // 
            // LblDescription
            // 
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Name = "LblDescription";
            // 
            // LblUSeAdjust
            // 
            resources.ApplyResources(this.LblUSeAdjust, "LblUSeAdjust");
            this.LblUSeAdjust.Name = "LblUSeAdjust";
            // 
            // NumLeft
            // 
            this.NumLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.NumLeft, "NumLeft");
            this.NumLeft.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.NumLeft.Name = "NumLeft";
            // 
            // NumTop
            // 
            this.NumTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.NumTop, "NumTop");
            this.NumTop.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.NumTop.Name = "NumTop";
            // 
            // NumWidth
            // 
            this.NumWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.NumWidth, "NumWidth");
            this.NumWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.NumWidth.Name = "NumWidth";
            // 
            // NumHeight
            // 
            this.NumHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.NumHeight, "NumHeight");
            this.NumHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.NumHeight.Name = "NumHeight";
            // 
            // NumMaxLength
            // 
            this.NumMaxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.NumMaxLength, "NumMaxLength");
            this.NumMaxLength.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.NumMaxLength.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NumMaxLength.Name = "NumMaxLength";
            this.NumMaxLength.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // RegionEditor
            // 
            this.AcceptButton = this.BtnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.NumMaxLength);
            this.Controls.Add(this.NumHeight);
            this.Controls.Add(this.NumWidth);
            this.Controls.Add(this.NumTop);
            this.Controls.Add(this.NumLeft);
            this.Controls.Add(this.LblUSeAdjust);
            this.Controls.Add(this.TbxDescription);
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.LblMaxLength);
            this.Controls.Add(this.LblOptions);
            this.Controls.Add(this.ChxUseAdjust);
            this.Controls.Add(this.CbxAlignment);
            this.Controls.Add(this.LblAlignment);
            this.Controls.Add(this.LblSize);
            this.Controls.Add(this.LblPosition);
            this.Controls.Add(this.TbxId);
            this.Controls.Add(this.LblId);
            this.Controls.Add(this.BtnAccept);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegionEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.NumLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumMaxLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
