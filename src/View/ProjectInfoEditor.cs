/*
 * Shows a ProjectInfo in a modal dialog and writes the user's edits back into that same object.
 * The constructor keeps the object, builds the controls and then copies the object's values into
 * them. Only the id, author, reviewer and description can be edited. The version and the two times
 * are shown as read-only, invariant-culture text and are never read back. On Accept, the edits are
 * written into the object first, then the object's own validator decides whether the dialog closes
 * with OK; Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Norvovex.View
{
    /// <summary>
    /// Provides mechanisms for editing information of a project.
    /// </summary>
    internal sealed class ProjectInfoEditor : Form
    {
        /// <summary>
        /// Stores information about a project.
        /// </summary>
        private readonly ProjectInfo info;

        /// <summary>
        /// Constructs a new instance of <see cref="ProjectInfoEditor"/>.
        /// </summary>
        /// <param name="info">Information about a specified project.</param>
        /// <exception cref="ArgumentNullException"/>
        internal ProjectInfoEditor(ProjectInfo info)
        {
            // Rejects null at once, because BindInfo and every later handler read this object
            // without checking it.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Must be stored before BindInfo runs, since BindInfo reads it.
            this.info = info;

            // The controls must exist before BindInfo sets their Text; calling BindInfo first
            // would dereference null text boxes.
            this.InitializeComponent();
            this.BindInfo();
        }

        /// <summary>
        /// Binds information fields to the fields of view components.
        /// </summary>
        private void BindInfo()
        {
            this.TbxId.Text = this.info.Id;
            this.TbxAuthor.Text = this.info.Author;
            this.TbxReviewer.Text = this.info.Reviewer;
            // The invariant culture makes this text the same on every machine, whatever the user's
            // regional settings. These three boxes are read-only, and UpdateInfo never parses them
            // back.
            this.TbxVersion.Text = this.info.Version.ToString(CultureInfo.InvariantCulture);
            this.TbxCreationTime.Text = this.info.CreationTime.ToString(CultureInfo.InvariantCulture);
            this.TbxLastSaveTime.Text = this.info.LastSaveTime.ToString(CultureInfo.InvariantCulture);
            this.TbxDescription.Text = this.info.Description;
        }

        /// <summary>
        /// Updates values of information fields.
        /// </summary>
        private void UpdateInfo()
        {
            // Only the four editable fields are copied back. The version and the times stay as
            // they are in the object.
            this.info.Id = this.TbxId.Text;
            this.info.Author = this.TbxAuthor.Text;
            this.info.Reviewer = this.TbxReviewer.Text;
            this.info.Description = this.TbxDescription.Text;
        }

        /// <summary>
        /// Determinates information validity.
        /// </summary>
        /// <returns>True if information is valid; otherwise, false.</returns>
        private bool ValidateInfo()
        {
            // Result and Message are read only after Validate has run on the values UpdateInfo
            // just wrote, so the check sees the user's current input.
            this.info.Validator.Validate();

            if (this.info.Validator.Result == ValidationResult.Error)
            {
                UserMessage.ShowError(
                    nameof(ProjectInfoEditor),
                    this.info.Validator.Message);

                return false;
            }

            // A warning is shown to the user but still counts as valid, so Accept goes on to close
            // the dialog with OK.
            if (this.info.Validator.Result == ValidationResult.Warning)
            {
                UserMessage.ShowWarning(
                    nameof(ProjectInfoEditor),
                    this.info.Validator.Message);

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
        private void BtnAccept_Click(object s, EventArgs e)
        {
            // The validator works on the model, not on the text boxes, so the edits must be copied
            // in before ValidateInfo is called.
            this.UpdateInfo();

            // On an error, the dialog stays open and keeps the user's input so it can be
            // corrected.
            if (!this.ValidateInfo())
            {
                return;
            }

            // OK is what tells the caller of ShowDialog that the object now holds accepted values.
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
        private void BtnCancel_Click(object s, EventArgs e)
        {
            // Closes without calling UpdateInfo. This button is also the form's CancelButton, so
            // the Escape key takes this path too.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region ' View '

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button BtnAccept;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Label LblAuthor;
        private System.Windows.Forms.Label LblReviewer;
        private System.Windows.Forms.Label LblLastSaveTime;
        private System.Windows.Forms.Label LblCreationTime;
        private System.Windows.Forms.Label LblVersion;
        private System.Windows.Forms.TextBox TbxReviewer;
        private System.Windows.Forms.TextBox TbxAuthor;
        private System.Windows.Forms.TextBox TbxLastSaveTime;
        private System.Windows.Forms.TextBox TbxCreationTime;
        private System.Windows.Forms.TextBox TbxVersion;
        private System.Windows.Forms.TextBox TbxDescription;
        private System.Windows.Forms.Label LblId;
        private System.Windows.Forms.TextBox TbxId;
        private System.Windows.Forms.Label LblAuthors;
        private System.Windows.Forms.Label LblDetails;
        private System.Windows.Forms.Label LblDescription;

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// <value>True</value> to release both managed and unmanaged resources;
        /// <value>false</value> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose call, and only if
            // it was ever created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectInfoEditor));
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.TbxReviewer = new System.Windows.Forms.TextBox();
            this.TbxAuthor = new System.Windows.Forms.TextBox();
            this.LblReviewer = new System.Windows.Forms.Label();
            this.LblAuthor = new System.Windows.Forms.Label();
            this.TbxLastSaveTime = new System.Windows.Forms.TextBox();
            this.TbxCreationTime = new System.Windows.Forms.TextBox();
            this.TbxVersion = new System.Windows.Forms.TextBox();
            this.LblLastSaveTime = new System.Windows.Forms.Label();
            this.LblCreationTime = new System.Windows.Forms.Label();
            this.LblVersion = new System.Windows.Forms.Label();
            this.TbxDescription = new System.Windows.Forms.TextBox();
            this.LblId = new System.Windows.Forms.Label();
            this.TbxId = new System.Windows.Forms.TextBox();
            this.LblAuthors = new System.Windows.Forms.Label();
            this.LblDetails = new System.Windows.Forms.Label();
            this.LblDescription = new System.Windows.Forms.Label();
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
            // TbxReviewer
            // 
            resources.ApplyResources(this.TbxReviewer, "TbxReviewer");
            this.TbxReviewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxReviewer.Name = "TbxReviewer";
            // 
            // TbxAuthor
            // 
            resources.ApplyResources(this.TbxAuthor, "TbxAuthor");
            this.TbxAuthor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxAuthor.Name = "TbxAuthor";
            // 
            // LblReviewer
            // 
            resources.ApplyResources(this.LblReviewer, "LblReviewer");
            this.LblReviewer.Name = "LblReviewer";
            // 
            // LblAuthor
            // 
            resources.ApplyResources(this.LblAuthor, "LblAuthor");
            this.LblAuthor.Name = "LblAuthor";
            // 
            // TbxLastSaveTime
            // 
            resources.ApplyResources(this.TbxLastSaveTime, "TbxLastSaveTime");
            this.TbxLastSaveTime.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TbxLastSaveTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxLastSaveTime.Name = "TbxLastSaveTime";
            this.TbxLastSaveTime.ReadOnly = true;
            // 
            // TbxCreationTime
            // 
            resources.ApplyResources(this.TbxCreationTime, "TbxCreationTime");
            this.TbxCreationTime.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TbxCreationTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxCreationTime.Name = "TbxCreationTime";
            this.TbxCreationTime.ReadOnly = true;
            // 
            // TbxVersion
            // 
            resources.ApplyResources(this.TbxVersion, "TbxVersion");
            this.TbxVersion.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TbxVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxVersion.Name = "TbxVersion";
            this.TbxVersion.ReadOnly = true;
            // 
            // LblLastSaveTime
            // 
            resources.ApplyResources(this.LblLastSaveTime, "LblLastSaveTime");
            this.LblLastSaveTime.Name = "LblLastSaveTime";
            // 
            // LblCreationTime
            // 
            resources.ApplyResources(this.LblCreationTime, "LblCreationTime");
            this.LblCreationTime.Name = "LblCreationTime";
            // 
            // LblVersion
            // 
            resources.ApplyResources(this.LblVersion, "LblVersion");
            this.LblVersion.Name = "LblVersion";
            // 
            // TbxDescription
            // 
            this.TbxDescription.AcceptsReturn = true;
            resources.ApplyResources(this.TbxDescription, "TbxDescription");
            this.TbxDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxDescription.Name = "TbxDescription";
            // 
            // LblId
            // 
            resources.ApplyResources(this.LblId, "LblId");
            this.LblId.Name = "LblId";
            // 
            // TbxId
            // 
            resources.ApplyResources(this.TbxId, "TbxId");
            this.TbxId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TbxId.Name = "TbxId";
            // 
            // LblAuthors
            // 
            resources.ApplyResources(this.LblAuthors, "LblAuthors");
            this.LblAuthors.Name = "LblAuthors";
            // 
            // LblDetails
            // 
            resources.ApplyResources(this.LblDetails, "LblDetails");
            this.LblDetails.Name = "LblDetails";
            // 
            // LblDescription
            // 
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Name = "LblDescription";
            // 
            // ProjectInfoEditor
            // 
            this.AcceptButton = this.BtnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.TbxDescription);
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.TbxLastSaveTime);
            this.Controls.Add(this.LblDetails);
            this.Controls.Add(this.LblLastSaveTime);
            this.Controls.Add(this.TbxCreationTime);
            this.Controls.Add(this.TbxReviewer);
            this.Controls.Add(this.TbxVersion);
            this.Controls.Add(this.LblCreationTime);
            this.Controls.Add(this.LblAuthors);
            this.Controls.Add(this.LblReviewer);
            this.Controls.Add(this.TbxAuthor);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.TbxId);
            this.Controls.Add(this.LblId);
            this.Controls.Add(this.LblAuthor);
            this.Controls.Add(this.BtnAccept);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectInfoEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
