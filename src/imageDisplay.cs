using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BlankCamera
{
	/// <summary>
	/// Shows one raw camera frame, converted to a 24-bit bitmap, at full size.
	/// </summary>
	public class imageDisplay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox imagePB;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public imageDisplay(IntPtr hcam, string title, byte[] buffer, int width, int height, Lumenera.USB.dll.LucamPixelFormat pixelFormat, Lumenera.USB.dll.LucamConversion conversion)
		{
			InitializeComponent();
			this.Text = title;

			// Conversion writes blue, green, red bytes, the layout of a 24-bit bitmap, row after row.
			byte[] rgb = new byte[width*height*3];
			Lumenera.USB.dll.LucamConvertFrameToRgb24(hcam, rgb, buffer, width, height, pixelFormat, ref conversion);
			Bitmap image = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			BitmapData bits = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for(int y = 0; y < height; y++)
			{
				Marshal.Copy(rgb, y*width*3, new IntPtr(bits.Scan0.ToInt64() + y*bits.Stride), width*3);
			}
			image.UnlockBits(bits);
			// Under Mono a PictureBox shows a 24-bit bitmap only from its second paint on; a copy
			// (32 bits a pixel) shows at once.
			imagePB.Image = new Bitmap(image);
			image.Dispose();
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
				if (imagePB.Image != null)
				{
					imagePB.Image.Dispose();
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
			this.imagePB = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.imagePB)).BeginInit();
			this.SuspendLayout();
			// 
			// imagePB
			// 
			this.imagePB.Location = new System.Drawing.Point(0, 0);
			this.imagePB.Name = "imagePB";
			this.imagePB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imagePB.TabIndex = 0;
			this.imagePB.TabStop = false;
			// 
			// imageDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.imagePB);
			this.Name = "imageDisplay";
			((System.ComponentModel.ISupportInitialize)(this.imagePB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
