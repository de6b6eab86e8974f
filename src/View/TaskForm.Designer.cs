using System;
using System.Windows.Forms;
using Drawing = System.Drawing;

namespace Norvovex.View
{
	partial class TaskForm
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskForm));
			this.PbrProgress = new System.Windows.Forms.ProgressBar();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.LblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// PbrProgress
			// 
			resources.ApplyResources(this.PbrProgress, "PbrProgress");
			this.PbrProgress.MarqueeAnimationSpeed = 5;
			this.PbrProgress.Name = "PbrProgress";
			this.PbrProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// BtnCancel
			// 
			resources.ApplyResources(this.BtnCancel, "BtnCancel");
			this.BtnCancel.BackColor = Drawing.Color.White;
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.ForeColor = Drawing.SystemColors.ControlText;
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.UseVisualStyleBackColor = false;
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// LblInfo
			// 
			resources.ApplyResources(this.LblInfo, "LblInfo");
			this.LblInfo.Name = "LblInfo";
			// 
			// TaskForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = Drawing.SystemColors.Control;
			this.CancelButton = this.BtnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.PbrProgress);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.LblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "TaskForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private ProgressBar PbrProgress;
		private Button BtnCancel;
		private Label LblInfo;
	}
}
