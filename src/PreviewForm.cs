using System;
using System.Windows.Forms;

namespace BlankCamera
{
	/// <summary>
	/// Live preview: the camera library displays the video stream into this window while it is open.
	/// </summary>
	public class PreviewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PreviewForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The open camera whose stream is shown; set before Show.
		/// </summary>
		public IntPtr CameraHandle { get; set; }

		private void PreviewForm_Load(object sender, System.EventArgs e)
		{
			Lumenera.USB.api.StartStreaming(CameraHandle, this.Handle);
		}

		private void PreviewForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Lumenera.USB.api.StopStreaming(CameraHandle);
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
			this.SuspendLayout();
			// 
			// PreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Name = "PreviewForm";
			this.Text = "Preview";
			this.Load += new System.EventHandler(this.PreviewForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PreviewForm_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
