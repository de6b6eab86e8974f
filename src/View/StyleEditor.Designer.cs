using System;
using Drawing = System.Drawing;
using Windows = System.Windows.Forms;

namespace Norvovex.View
{
	partial class StyleEditor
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleEditor));
			this.BtnCancel = new Windows.Button();
			this.BtnChangeFont = new Windows.Button();
			this.BtnChangeColor = new Windows.Button();
			this.BtnAccept = new Windows.Button();
			this.LblPlus2 = new Windows.Label();
			this.LblBlue = new Windows.Label();
			this.LblEqual = new Windows.Label();
			this.LblSum = new Windows.Label();
			this.LblRed = new Windows.Label();
			this.LblPlus1 = new Windows.Label();
			this.LblGreen = new Windows.Label();
			this.TbxId = new Windows.TextBox();
			this.TbxDescription = new Windows.TextBox();
			this.LblId = new Windows.Label();
			this.LblFont = new Windows.Label();
			this.LblDescription = new Windows.Label();
			this.LblColor = new Windows.Label();
			this.TbxFont = new Windows.TextBox();
			this.SuspendLayout();
			// 
			// BtnCancel
			// 
			resources.ApplyResources(this.BtnCancel, "BtnCancel");
			this.BtnCancel.DialogResult = Windows.DialogResult.Cancel;
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnCancel.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// BtnChangeFont
			// 
			resources.ApplyResources(this.BtnChangeFont, "BtnChangeFont");
			this.BtnChangeFont.Name = "BtnChangeFont";
			this.BtnChangeFont.UseVisualStyleBackColor = true;
			this.BtnChangeFont.Click += new System.EventHandler(this.BtnChangeFont_Click);
			// 
			// BtnChangeColor
			// 
			resources.ApplyResources(this.BtnChangeColor, "BtnChangeColor");
			this.BtnChangeColor.Name = "BtnChangeColor";
			this.BtnChangeColor.UseVisualStyleBackColor = true;
			this.BtnChangeColor.Click += new System.EventHandler(this.BtnChangeColor_Click);
			// 
			// BtnAccept
			// 
			resources.ApplyResources(this.BtnAccept, "BtnAccept");
			this.BtnAccept.Name = "BtnAccept";
			this.BtnAccept.UseVisualStyleBackColor = true;
			this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
			// 
			// LblPlus2
			// 
			resources.ApplyResources(this.LblPlus2, "LblPlus2");
			this.LblPlus2.Name = "LblPlus2";
			// 
			// LblBlue
			// 
			resources.ApplyResources(this.LblBlue, "LblBlue");
			this.LblBlue.BackColor = Drawing.Color.Black;
			this.LblBlue.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.LblBlue.Name = "LblBlue";
			// 
			// LblEqual
			// 
			resources.ApplyResources(this.LblEqual, "LblEqual");
			this.LblEqual.Name = "LblEqual";
			// 
			// LblSum
			// 
			resources.ApplyResources(this.LblSum, "LblSum");
			this.LblSum.BackColor = Drawing.Color.Black;
			this.LblSum.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.LblSum.Name = "LblSum";
			// 
			// LblRed
			// 
			resources.ApplyResources(this.LblRed, "LblRed");
			this.LblRed.BackColor = Drawing.Color.Black;
			this.LblRed.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.LblRed.Name = "LblRed";
			// 
			// LblPlus1
			// 
			resources.ApplyResources(this.LblPlus1, "LblPlus1");
			this.LblPlus1.Name = "LblPlus1";
			// 
			// LblGreen
			// 
			resources.ApplyResources(this.LblGreen, "LblGreen");
			this.LblGreen.BackColor = Drawing.Color.Black;
			this.LblGreen.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.LblGreen.Name = "LblGreen";
			// 
			// TbxId
			// 
			resources.ApplyResources(this.TbxId, "TbxId");
			this.TbxId.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.TbxId.Name = "TbxId";
			// 
			// TbxDescription
			// 
			resources.ApplyResources(this.TbxDescription, "TbxDescription");
			this.TbxDescription.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.TbxDescription.Name = "TbxDescription";
			// 
			// LblId
			// 
			resources.ApplyResources(this.LblId, "LblId");
			this.LblId.Name = "LblId";
			// 
			// LblFont
			// 
			resources.ApplyResources(this.LblFont, "LblFont");
			this.LblFont.Name = "LblFont";
			// 
			// LblDescription
			// 
			resources.ApplyResources(this.LblDescription, "LblDescription");
			this.LblDescription.Name = "LblDescription";
			// 
			// LblColor
			// 
			resources.ApplyResources(this.LblColor, "LblColor");
			this.LblColor.Name = "LblColor";
			// 
			// TbxFont
			// 
			resources.ApplyResources(this.TbxFont, "TbxFont");
			this.TbxFont.BorderStyle = Windows.BorderStyle.FixedSingle;
			this.TbxFont.Name = "TbxFont";
			this.TbxFont.ReadOnly = true;
			// 
			// StyleEditor
			// 
			this.AcceptButton = this.BtnAccept;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = Windows.AutoScaleMode.Font;
			this.AutoValidate = Windows.AutoValidate.Disable;
			this.BackColor = Drawing.SystemColors.Control;
			this.CancelButton = this.BtnCancel;
			this.Controls.Add(this.LblId);
			this.Controls.Add(this.TbxId);
			this.Controls.Add(this.LblFont);
			this.Controls.Add(this.BtnChangeFont);
			this.Controls.Add(this.TbxFont);
			this.Controls.Add(this.LblColor);
			this.Controls.Add(this.BtnChangeColor);
			this.Controls.Add(this.LblSum);
			this.Controls.Add(this.LblEqual);
			this.Controls.Add(this.LblRed);
			this.Controls.Add(this.LblPlus1);
			this.Controls.Add(this.LblGreen);
			this.Controls.Add(this.LblPlus2);
			this.Controls.Add(this.LblBlue);
			this.Controls.Add(this.LblDescription);
			this.Controls.Add(this.TbxDescription);
			this.Controls.Add(this.BtnAccept);
			this.Controls.Add(this.BtnCancel);
			this.FormBorderStyle = Windows.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StyleEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Windows.Button BtnCancel;
		private Windows.Button BtnChangeFont;
		private Windows.Button BtnChangeColor;
		private Windows.Button BtnAccept;
		private Windows.Label LblRed;
		private Windows.Label LblGreen;
		private Windows.Label LblBlue;
		private Windows.Label LblPlus2;
		private Windows.Label LblPlus1;
		private Windows.Label LblEqual;
		private Windows.Label LblSum;
		private Windows.TextBox TbxId;
		private Windows.TextBox TbxDescription;
		private Windows.Label LblId;
		private Windows.Label LblFont;
		private Windows.Label LblDescription;
		private Windows.Label LblColor;
		private Windows.TextBox TbxFont;
	}
}
