/*
 * Shows a fixed-size dialog naming the program and its version, plus the camera ID in hex and the
 * serial number. On Load it asks the camera library for the version record of the camera whose
 * handle the caller stored in cameraHandle. OK closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace BlankCamera
{
	/// <summary>
	/// Names the program and the open camera.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Must hold an open camera's handle before the form loads, because GetVersion throws when
		/// the handle is IntPtr.Zero or matches no open camera.
		/// </summary>
		public IntPtr cameraHandle = IntPtr.Zero;
		private System.Windows.Forms.Label programLbl;
		private System.Windows.Forms.Label cameraIdLbl;
		private System.Windows.Forms.Label serialLbl;
		private System.Windows.Forms.Button okBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AboutForm()
		{
			InitializeComponent();
		}

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			Lumenera.USB.dll.LucamVersion version = Lumenera.USB.api.GetVersion(cameraHandle);
			programLbl.Text = Application.ProductName + " " + Application.ProductVersion;
			// For example, CameraId 0x3A2 shows as "Camera ID: 0x3A2".
			cameraIdLbl.Text = string.Format("Camera ID: 0x{0:X}", version.CameraId);
			serialLbl.Text = string.Format("Serial Number: {0}", version.SerialNumber);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.programLbl = new System.Windows.Forms.Label();
			this.cameraIdLbl = new System.Windows.Forms.Label();
			this.serialLbl = new System.Windows.Forms.Label();
			this.okBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// programLbl
			// 
			this.programLbl.AutoSize = true;
			this.programLbl.Location = new System.Drawing.Point(12, 15);
			this.programLbl.Name = "programLbl";
			this.programLbl.TabIndex = 0;
			// 
			// cameraIdLbl
			// 
			this.cameraIdLbl.AutoSize = true;
			this.cameraIdLbl.Location = new System.Drawing.Point(12, 40);
			this.cameraIdLbl.Name = "cameraIdLbl";
			this.cameraIdLbl.TabIndex = 1;
			// 
			// serialLbl
			// 
			this.serialLbl.AutoSize = true;
			this.serialLbl.Location = new System.Drawing.Point(12, 60);
			this.serialLbl.Name = "serialLbl";
			this.serialLbl.TabIndex = 2;
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(197, 90);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(75, 23);
			this.okBtn.TabIndex = 3;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = true;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 125);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.serialLbl);
			this.Controls.Add(this.cameraIdLbl);
			this.Controls.Add(this.programLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Blank Camera";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
