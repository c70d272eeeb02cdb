/*
 * Drives a Lumenera camera from one Windows Forms window through the Lumenera.USB api and dll
 * wrappers. The user lists cameras, opens one, edits its frame format, exposure and gain, runs a
 * preview, grabs video frames or snapshots into viewer windows, runs white balance and auto
 * exposure, and saves frames to disk. Every camera call uses the hcam handle, which Connect sets
 * and Disconnect zeroes. The preview button's text doubles as the preview-running flag. The Update
 * handler also runs when a frame or property text box is validated, or when a pixel-format or
 * binning control is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


namespace BlankCamera
{
	/// <summary>
	/// Summary description for BlankCameraForm.
	/// </summary>
	public class BlankCameraForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised by one each time a grabbed video frame is handed to an imageDisplay window.
		/// </summary>
		private int captureCounter = 0;
		/// <summary>
		/// Raised by one each time a snapshot is handed to an imageDisplay window.
		/// </summary>
		private int snapshotCounter = 0;
		/// <summary>
		/// Replaced by a new PreviewForm on every preview start and closed on stop; it stays null
		/// until the first preview.
		/// </summary>
		private PreviewForm myPreview = null;
		/// <summary>
		/// Handle of the open camera, or IntPtr.Zero when none is open; Load and Disconnect reset
		/// it to zero.
		/// </summary>
		IntPtr hcam = IntPtr.Zero;
		#region Controls & Components
		private System.Windows.Forms.Button connectionBtn;
		private System.Windows.Forms.Button wbBtn;
		private System.Windows.Forms.Button AutoExposureBtn;
		private System.Windows.Forms.Button aboutBtn;
		private System.Windows.Forms.Button upBtn;
		private System.Windows.Forms.Button RefreshBtn;
		private System.Windows.Forms.Button snapBtn;
		private System.Windows.Forms.Button prevBtn;
		private System.Windows.Forms.Button captureBtn;
		private System.Windows.Forms.GroupBox frameGB;
		private System.Windows.Forms.GroupBox PropGB;
		private System.Windows.Forms.TextBox gainTxt;
		private System.Windows.Forms.TextBox ExposureTxt;
		private System.Windows.Forms.Label gainLbl;
		private System.Windows.Forms.Label ExposureLbl;
		private System.Windows.Forms.TextBox ySubTB;
		private System.Windows.Forms.TextBox yOffTB;
		private System.Windows.Forms.TextBox HeightTB;
		private System.Windows.Forms.TextBox xSubTB;
		private System.Windows.Forms.TextBox xOffTB;
		private System.Windows.Forms.TextBox widthTB;
		private System.Windows.Forms.Label HeigthLbl;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label ySubLbl;
		private System.Windows.Forms.Label subXLbl;
		private System.Windows.Forms.Label xOffLbl;
		private System.Windows.Forms.Label widthLbl;
		private System.Windows.Forms.Label pixelFormatLbl;
		private System.Windows.Forms.RadioButton bit16RBtn;
		private System.Windows.Forms.RadioButton bit8RBtn;
		private System.Windows.Forms.CheckBox BinnedCheckBox;
		private System.Windows.Forms.Button abtn;
		private System.Windows.Forms.Button AutoEBtn;
		private System.Windows.Forms.Button whiteBalanceBtn;
		private System.Windows.Forms.Button refBtn;
		private System.Windows.Forms.Button upDateBtn;
		private System.Windows.Forms.Button capBtn;
		private System.Windows.Forms.Button previewBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lastActionTs;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox GainTB;
		private System.Windows.Forms.TextBox ExposureTB;
		private System.Windows.Forms.ComboBox CameraSelectionCB;
		private System.Windows.Forms.ToolStripProgressBar progressBarTS;
		private System.Windows.Forms.GroupBox interfaceGB;
		private System.Windows.Forms.RadioButton gigeRB;
		private System.Windows.Forms.RadioButton usb2RB;
		private System.Windows.Forms.GroupBox FileInformationGB;
		private System.Windows.Forms.TextBox FileTB;
		private System.Windows.Forms.TextBox CounterTB;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button CaptureFileBtn;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion 

		/// <summary>
		/// InitializeComponent builds the controls and wires the handlers; the Load handler then
		/// puts the form into its disconnected state.
		/// </summary>
		public BlankCameraForm()
		{
			InitializeComponent();
		}
		#region Event Handlers
		/// <summary>
		/// The button text is the connection state: "Connect" means no camera is open, "Disconnect"
		/// means hcam is live.
		/// </summary>
		private void connectionBtn_Click(object sender, System.EventArgs e)
		{
			if(connectionBtn.Text == "Connect")
			{
				try
				{
					// The combo box index is zero-based and the camera number is one-based, so the
					// first listed camera is opened as number 1; with nothing selected
					// SelectedIndex is -1 and 0 is passed.
					hcam = Lumenera.USB.api.CameraOpen(CameraSelectionCB.SelectedIndex+1);
					connectionBtn.Text = "Disconnect";
					frameGB.Enabled = true;
					PropGB.Enabled = true;
					aboutBtn.Enabled = true;
					RefreshBtn.Enabled = true;
					upBtn.Enabled = true;
					snapBtn.Enabled = true;
					prevBtn.Enabled = true;
					captureBtn.Enabled = true;
					CameraSelectionCB.Enabled = false;
					interfaceGB.Enabled = false;
					FileInformationGB.Enabled = true;
					// Runs after the controls are enabled so the frame and property fields show
					// the opened camera's current values; AE and WB stay disabled until a preview
					// starts.
					RefreshBtn_Click(sender, e);
					lastActionTs.Text = "Openning Camera";
				}
				catch
				{
					MessageBox.Show("No Camera Selected", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				try
				{
					frameGB.Enabled = false;
					PropGB.Enabled = false;
					aboutBtn.Enabled = false;
					RefreshBtn.Enabled = false;
					upBtn.Enabled = false;
					snapBtn.Enabled = false;
					captureBtn.Enabled = false;
					prevBtn.Enabled = false;
					CameraSelectionCB.Enabled = true;
					AutoExposureBtn.Enabled = false;
					wbBtn.Enabled = false;
					interfaceGB.Enabled = true;
					FileInformationGB.Enabled = false;
					// The preview is stopped before CameraClose, so its window is closed while the
					// handle it was given is still open.
					if(prevBtn.Text == "Stop")
					{
						prevBtn_Click(sender, e);
					}
					Lumenera.USB.api.CameraClose(hcam);
					// Zeroing the handle marks the camera as closed for the rest of the form.
					hcam = IntPtr.Zero;
					connectionBtn.Text = "Connect";
					lastActionTs.Text = "Closing Camera";
				}
				catch
				{
					MessageBox.Show("Error while trying to close Camera", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}

		}

		/// <summary>
		/// Rebuilds the camera list each time the drop-down opens, so cameras attached since the
		/// last look appear.
		/// </summary>
		private void CameraSelectionCB_DropDown(object sender, System.EventArgs e)
		{
			int numCameras = 0;
			CameraSelectionCB.Items.Clear();
			Form.ActiveForm.Cursor = Cursors.WaitCursor;

			/* How many cameras are attached to our computer? */
			numCameras = Lumenera.USB.dll.LucamNumCameras();
			
			/* If no cameras detected throw a MessageBox */
			if(numCameras <= 0)
			{
				string msg = "ERROR: No Cammera Connected";
				MessageBox.Show(msg, "Camera Connection", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); 
			}
			/* If we have some cameras attached get their SN and put them into the ListBox */
			else
			{
				string list;
				Lumenera.USB.dll.LucamVersion[] pCamList;
				
				/* Get version and serial information for all cameras found */
				pCamList = Lumenera.USB.api.EnumCameras();
			
				/* Clear comboBox and add camera IDs to the list */
				CameraSelectionCB.Items.Clear();
				// Indexing relies on EnumCameras returning at least numCameras entries. Example:
				// CameraId 255 and serial 1234 give the item "0xFF --> S/N: 1234", and item i is
				// opened as camera i+1.
				for(int i=0;i<numCameras;++i)
				{
					list = string.Format("0x{0:X} --> S/N: {1}", pCamList[i].CameraId, pCamList[i].SerialNumber.ToString());
					CameraSelectionCB.Items.Add(list); 
				}
				lastActionTs.Text = "Select a camera";
			}
			Form.ActiveForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Mirrors the disconnected state, so only the camera list, the interface choice and
		/// Connect can be used at start.
		/// </summary>
		private void BlankCameraForm_Load(object sender, System.EventArgs e)
		{
			hcam = IntPtr.Zero;
			frameGB.Enabled = false;
			PropGB.Enabled = false;
			aboutBtn.Enabled = false;
			AutoExposureBtn.Enabled = false;
			wbBtn.Enabled = false;
			RefreshBtn.Enabled = false;
			upBtn.Enabled = false;
			snapBtn.Enabled = false;
			captureBtn.Enabled = false;
			prevBtn.Enabled = false;
			lastActionTs.Text = "Load Blank Camera";
			progressBarTS.Visible = false;
			FileInformationGB.Enabled = false;
		}

		/// <summary>
		/// Format, exposure and gain are read in three separate try blocks, so a failure in one
		/// still lets the others fill their fields, each with its own message.
		/// </summary>
		private void RefreshBtn_Click(object sender, System.EventArgs e)
		{
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			//Read Format	
			try
			{
				formatStr = Lumenera.USB.api.GetFormat(hcam); 
				widthTB.Text = formatStr.Width.ToString();
				HeightTB.Text = formatStr.Height.ToString();
				xOffTB.Text  = formatStr.X.ToString();
				yOffTB.Text  = formatStr.Y.ToString();
				xSubTB.Text  = formatStr.SubSampleX.ToString();
				ySubTB.Text  = formatStr.SubSampleY.ToString();

				// Both radios and the check box are cleared first, so a pixel format other than 8
				// or 16 bits leaves neither radio checked.
				bit8RBtn.Checked = false;
				bit16RBtn.Checked = false;
				BinnedCheckBox.Checked = false;
				
				if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_8)
				{
					bit8RBtn.Checked = true;
				}

				if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_16)
				{
					bit16RBtn.Checked = true;
				}

				// Binned is ticked only when both axis flags equal the binning flag exactly;
				// binning on one axis alone leaves it clear.
				if(formatStr.FlagsX == Lumenera.USB.dll.LucamFrameFormatFlag.FORMATFLAG_BINNING && formatStr.FlagsY == Lumenera.USB.dll.LucamFrameFormatFlag.FORMATFLAG_BINNING)
				{
					BinnedCheckBox.Checked = true;
				}
			
			}
			catch
			{
				MessageBox.Show("Error: Cannot read frame format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}

			
			//Read Exposure
			try
			{
				float exposure = 0.0f;
				exposure = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.EXPOSURE);
				// Assigning Text does not raise Validated, so refreshing the fields does not send
				// them back to the camera through upBtn_Click.
				ExposureTB.Text = exposure.ToString();
				
			}
			catch
			{
				MessageBox.Show("Error: Cannot read exposure from camera", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}

			//Read Gain
			try
			{
				float gain = 0.0f;
				gain = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN);
				GainTB.Text = gain.ToString();
				
			}
			catch
			{
				MessageBox.Show("Error: Cannot read gain from camera", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
			lastActionTs.Text = "Refresh Display";
		}

		/// <summary>
		/// Also runs from the Validated event of each frame and property text box and from clicks
		/// on the pixel-format radios and the Binned box. The sender is passed on to prevBtn_Click,
		/// which does not read it.
		/// </summary>
		private void upBtn_Click(object sender, System.EventArgs e)
		{
			bool prevActive = false;
			float curFrameRate = 0;
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();

			//Read Format	
			try
			{
				// The current format is read first, so fields the form does not edit, such as
				// BinningX, keep the camera's values when the format is written back.
				formatStr = Lumenera.USB.api.GetFormat(hcam); 
			}
			catch
			{
				MessageBox.Show("Error: Cannot read frame format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				// Returning here skips the preview stop, so a failed read leaves the preview
				// running.
				return;
			}

			//Stop Preview if active
			if(prevBtn.Text == "Stop")
			{
				prevActive = true;
				prevBtn_Click(sender, e);
			}

			//Set Format
			try
			{
				// Non-numeric text makes Convert throw; the catch below reports it and the camera
				// format stays as it was.
				formatStr.Width = Convert.ToInt32(widthTB.Text);
				formatStr.Height = Convert.ToInt32(HeightTB.Text);
				formatStr.X = Convert.ToInt32(xOffTB.Text);
				formatStr.Y = Convert.ToInt32(yOffTB.Text);
				formatStr.SubSampleX = Convert.ToInt16(xSubTB.Text);
				formatStr.SubSampleY = Convert.ToInt16(ySubTB.Text);
				// 8 bits unless the 16-bit radio is checked; the binning flags are likewise
				// cleared unless Binned is ticked.
				formatStr.PixelFormat = Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_8;
				if(bit16RBtn.Checked)
				{
					formatStr.PixelFormat = Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_16;
				}
				formatStr.FlagsX = 0;
				formatStr.FlagsY = 0;
				if(BinnedCheckBox.Checked)
				{
					formatStr.FlagsX = Lumenera.USB.dll.LucamFrameFormatFlag.FORMATFLAG_BINNING;
					formatStr.FlagsY = Lumenera.USB.dll.LucamFrameFormatFlag.FORMATFLAG_BINNING;	
				}
				// The current frame rate is read and passed to LucamSetFormat so the format change
				// keeps that rate.
				curFrameRate = Lumenera.USB.api.GetFrameRate(hcam);

				Lumenera.USB.dll.LucamSetFormat(hcam, ref formatStr, curFrameRate);
				
			}
			catch
			{
				MessageBox.Show("Error: Cannot set camera frame format.", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}

			//Restart Preview if needed
			if(prevActive)
			{
				prevActive = false;
				prevBtn_Click(sender, e);
			}
			
			//Set Exposure
			try
			{
				Lumenera.USB.api.SetProperty(hcam, Lumenera.USB.dll.LucamProperty.EXPOSURE, Convert.ToSingle(ExposureTB.Text));
			}
			catch
			{
				MessageBox.Show("Error: Cannot set exposure.", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}

			//Set Gain
			try
			{
				Lumenera.USB.api.SetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN, Convert.ToSingle(GainTB.Text));
			}
			catch
			{
				MessageBox.Show("Error: Cannot set gain.", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
			
			//Refresh so that data is consistent
			RefreshBtn_Click(sender, e);
			lastActionTs.Text = "Update Camera";

		}

		/// <summary>
		/// "Stop" on the button means a preview is running; the branch taken toggles it.
		/// </summary>
		private void prevBtn_Click(object sender, System.EventArgs e)
		{
			if(prevBtn.Text == "Stop")
			{
				prevBtn.Text = "Preview";
				lastActionTs.Text = "Disable Preview";
				// AE and WB are enabled only while a preview runs.
				wbBtn.Enabled = false;
				AutoExposureBtn.Enabled = false;
				myPreview.Close();
			}
			else
			{
				// A new preview window is made on every start because the previous one was closed
				// on stop.
				myPreview = new PreviewForm();
				prevBtn.Text = "Stop";
				lastActionTs.Text = "Enable Preview";
				wbBtn.Enabled = true;
				AutoExposureBtn.Enabled = true;
				myPreview.CameraHandle = hcam;
				myPreview.Show();
				// Brings the main form back above the newly shown preview window.
				this.BringToFront();

			}
		}

		/// <summary>
		/// Grabs one video frame, converts it in an imageDisplay window and shows it; nothing is
		/// saved.
		/// </summary>
		private void captureBtn_Click(object sender, System.EventArgs e)
		{
			byte[] buffer;
			int size = 0;

			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			Lumenera.USB.dll.LucamConversion userConversion = new Lumenera.USB.dll.LucamConversion();

			//Read Format	
			try
			{

				formatStr = Lumenera.USB.api.GetFormat(hcam);
			}
			catch
			{
				MessageBox.Show("Error: Cannot Get video format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to Grab video Frame";
				return;
			}
			
			//Calculate Buffer Size
			size = (formatStr.Width/formatStr.SubSampleX)*(formatStr.Height/formatStr.SubSampleY);
			if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_16)
			{
				size *= 2;
			}
			//Allocate Buffer
			buffer = new byte[size];

			//Grab video frame
			if(!Lumenera.USB.dll.LucamTakeVideo(hcam, 1, buffer))
			{
				MessageBox.Show("Error: Cannot Grab video frame", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to Grab video Frame";
				return;
			}

			//Suggested Conversion Method
			userConversion.CorrectionMatrix = Lumenera.USB.dll.LucamCorrectionMatrix.CORRECTION_MATRIX_FLUORESCENT;
			// The viewer receives the fluorescent correction matrix and higher-quality demosaicing
			// along with the subsampled width and height.
			userConversion.DemosaicMethod = Lumenera.USB.dll.LucamDemosaicMethod.DEMOSAIC_HIGHER_QUALITY;

			//Display the image
			imageDisplay image = new imageDisplay(hcam, "Video_"+DateTime.Now.ToString(), buffer, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, formatStr.PixelFormat, userConversion);
			captureCounter += 1;
			// The viewer opens at 640x480 and scrolls, so frames larger than that stay reachable.
			image.Width = 640;
			image.Height = 480;
			image.AutoScroll = true;
			image.Show();
			this.BringToFront();
			lastActionTs.Text = "Grab video Frame";
		}

		/// <summary>
		/// Takes one snapshot with the current format and the typed exposure and gain, and shows it
		/// in a viewer. Every return path clears UseWaitCursor.
		/// </summary>
		private void snapBtn_Click(object sender, System.EventArgs e)
		{
			byte[] buffer;
			int size = 0;
			
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			Lumenera.USB.dll.LucamConversion userConversion = new Lumenera.USB.dll.LucamConversion();
			Lumenera.USB.dll.LucamSnapshot snap = new Lumenera.USB.dll.LucamSnapshot();

			this.UseWaitCursor = true;
			//Read Format	
			try
			{
				formatStr = Lumenera.USB.api.GetFormat(hcam);
			}
			catch
			{
				MessageBox.Show("Error: Cannot Get video format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to get video Frame";
				this.UseWaitCursor = false;
				return;
			}

			//Setup snapshot struture
			try
			{
				// Exposure and gain come from the text boxes rather than the camera, so a typed
				// value is used even if it was never sent.
				snap.Exposure = Convert.ToSingle(ExposureTB.Text);
				snap.ExposureDelay = 0;
				snap.Format.BinningX = formatStr.BinningX;
				snap.Format.BinningY = formatStr.BinningY;
				snap.Format.FlagsX = formatStr.FlagsX;
				snap.Format.FlagsY = formatStr.FlagsY;
				snap.Format.Height = formatStr.Height;
				snap.Format.PixelFormat = formatStr.PixelFormat;
				snap.Format.SubSampleX = formatStr.SubSampleX;
				snap.Format.SubSampleY = formatStr.SubSampleY;
				snap.Format.Width = formatStr.Width;
				snap.Format.X = formatStr.X;
				snap.Format.Y = formatStr.Y;
				snap.Gain = Convert.ToSingle(GainTB.Text);
				snap.ShutterType = Lumenera.USB.dll.LucamShutterType.SHUTTER_GLOBAL;
				snap.StrobeDelay = 0;
				snap.StrobeFlags = 0;
				// Timeout of 5000 in the driver's units; no hardware trigger and no strobe, with a
				// global shutter.
				snap.Timeout = 5000;
				snap.UseHwTrigger = false;
			}
			catch
			{
				MessageBox.Show("Error: Exposure and gain must be numbers", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to take snapshot";
				this.UseWaitCursor = false;
				return;
			}

			//Color sensors setup
			Lumenera.USB.dll.LucamColorFormat colorFormat;
			try
			{
				// Unit per-channel gains are the values used for a mono camera; a color camera
				// overwrites them below with its own channel gains.
				snap.GainBlue = 1;
				snap.GainGrn1 = 1;
				snap.GainGrn2 = 1;
				snap.GainRed = 1;

				// The property is read as a float and cast to the color-format enum before
				// comparing with the mono value.
				colorFormat = (Lumenera.USB.dll.LucamColorFormat)Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.COLOR_FORMAT);
				if(colorFormat != Lumenera.USB.dll.LucamColorFormat.FORMAT_MONO) // If it is a color camera set up color gains
				{
					snap.GainBlue = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_BLUE);
					snap.GainGrn1 = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_GREEN1);
					snap.GainGrn2 = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_GREEN2);
					snap.GainRed = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_RED);
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Error: Cannot Get Color gain from camera", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to get Color Gain";
				this.UseWaitCursor = false;
				return;
			}
			
			//Calculate Buffer Size
			size = (snap.Format.Width/snap.Format.SubSampleX)*(snap.Format.Height/snap.Format.SubSampleY);
			if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_16)
			{
				size *= 2;
			}

			//Allocate Buffer
			buffer = new byte[size];
			
			//Take SnapShot
			if(!Lumenera.USB.dll.LucamTakeSnapshot(hcam, ref snap, buffer))
			{
				MessageBox.Show("Error: Cannot take snapshot", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to take snapshot";
				this.UseWaitCursor = false;
				return;
			}

			//Suggested Conversion Method
			userConversion.CorrectionMatrix = Lumenera.USB.dll.LucamCorrectionMatrix.CORRECTION_MATRIX_FLUORESCENT;
			userConversion.DemosaicMethod = Lumenera.USB.dll.LucamDemosaicMethod.DEMOSAIC_HIGHER_QUALITY;

			//Display the image
			imageDisplay image = new imageDisplay(hcam, "Snapshot_"+DateTime.Now.ToString(), buffer, snap.Format.Width/snap.Format.SubSampleX, snap.Format.Height/snap.Format.SubSampleY, snap.Format.PixelFormat, userConversion);
			snapshotCounter += 1;
			image.Width = 640;
			image.Height = 480;
			image.AutoScroll = true;
			image.Show();
			this.BringToFront();
			lastActionTs.Text = "Take snapshot";
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Runs three one-shot auto white balances, then three digital white balances over the
		/// current region of interest, then one final digital pass whose result is checked. Each
		/// looped call is followed by a 500 ms sleep on the UI thread, which blocks the window for
		/// about three seconds.
		/// </summary>
		private void wbBtn_Click(object sender, System.EventArgs e)
		{
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			this.UseWaitCursor = true;
			Form.ActiveForm.Cursor = Cursors.WaitCursor;
			progressBarTS.Enabled = true;
			progressBarTS.Minimum = 0;
			progressBarTS.Maximum = 100;
			progressBarTS.Value = 0;
			// Step is 100/7 = 14 by integer division; seven steps reach 98, just before the bar is
			// hidden.
			progressBarTS.Step = progressBarTS.Maximum/7;
			progressBarTS.Visible = true;
			//Read Format	
			try
			{
				formatStr = Lumenera.USB.api.GetFormat(hcam);
			}
			catch
			{
				MessageBox.Show("Error: Cannot Get video format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to Read frame format";
				progressBarTS.Visible = false;
				this.UseWaitCursor = false;
				Form.ActiveForm.Cursor = Cursors.Default;
				return;
			}
			//Try to calculate WB and digital WB for 3 times each
			try
			{
				for(int i = 0; i < 3; i++)
				{
					Lumenera.USB.api.OneShotAutoWhiteBalance(hcam);
					progressBarTS.PerformStep();
					Thread.Sleep(500);
				}

				for(int i = 0; i < 3; i++)
				{
					// The digital pass uses the format's X, Y, Width and Height as its region.
					Lumenera.USB.dll.LucamDigitalWhiteBalance(hcam, formatStr.X, formatStr.Y, formatStr.Width, formatStr.Height);
					progressBarTS.PerformStep();
					Thread.Sleep(500);
				}
			}
			catch
			{
				MessageBox.Show("Error: Cannot perform white balance", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try todo White Blance";
				progressBarTS.Visible = false;
				this.UseWaitCursor = false;
				Form.ActiveForm.Cursor = Cursors.Default;
				return;
			}

			//final digital WB
			if(!Lumenera.USB.dll.LucamDigitalWhiteBalance(hcam, formatStr.X, formatStr.Y, formatStr.Width, formatStr.Height))
			{
				MessageBox.Show("Error: Cannot perform Digital white balance", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try todo Digital White Blance";
				progressBarTS.Visible = false;
				this.UseWaitCursor = false;
				Form.ActiveForm.Cursor = Cursors.Default;
				return;
			}

			lastActionTs.Text = "White Balance";
			progressBarTS.PerformStep();
			progressBarTS.Visible = false;
			progressBarTS.Enabled = false;
			this.UseWaitCursor = false;
			Form.ActiveForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Runs three one-shot auto exposures toward a target of 150.0, 500 ms apart, then reads
		/// the resulting exposure into the exposure field.
		/// </summary>
		private void AutoExposureBtn_Click(object sender, System.EventArgs e)
		{
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			//Read Format
			try
			{
				formatStr = Lumenera.USB.api.GetFormat(hcam);
			}
			catch
			{
				MessageBox.Show("Error: Cannot Get video format", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to Read frame format";
				return;
			}

			//Try AE 3 times
			float exp;
			try
			{
				for(int i = 0; i<3; i++)
				{
					Lumenera.USB.api.OneShotAutoExposure(hcam, 150.0);
					Thread.Sleep(500);
				}

			}
			catch
			{
				MessageBox.Show("Error: Cannot perform Auto Exposure", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to perform Auto Exposure";
				return;
			}

			//Read camera exposure to update the displayed value
			try
			{
				exp = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.EXPOSURE);
				// Setting Text does not raise Validated, so the new value is not written back to
				// the camera.
				ExposureTB.Text = exp.ToString();
				lastActionTs.Text = "Auto Exposure";
			}
			catch
			{
				MessageBox.Show("Error: Cannot read exposure", "Blank Camera", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				lastActionTs.Text = "try to read Exposure";
			}
		}

		/// <summary>
		/// Modal dialog given the open camera's handle; the status text updates after it closes.
		/// </summary>
		private void aboutBtn_Click(object sender, System.EventArgs e)
		{
			AboutForm aboutDlg = new AboutForm();
			aboutDlg.cameraHandle = hcam;
			aboutDlg.ShowDialog();
			lastActionTs.Text = "About Blank Camera";
		}




		#endregion
		/// <summary>
		/// Shared by both interface radios: whichever is checked has its interface selected, and
		/// the other is unchecked. A failed switch shows a message and returns before the camera
		/// list text is cleared. The interface group is disabled while a camera is open, so the
		/// interface changes only with no camera open.
		/// </summary>
		private void usb2RB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(usb2RB.Checked)
			{
				if(!Lumenera.USB.dll.LucamSelectExternInterface(Lumenera.USB.dll.LucamExternalInterface.EXTERNALINTERFACE_USB2))
				{
					MessageBox.Show("ERROR: Cannot Change to USB 2.0 Interface.");
					return;
				}
				else
				{
					gigeRB.Checked = false;
				}
				// Clears the shown camera text; the list is rebuilt on the next drop-down for the
				// new interface.
				CameraSelectionCB.ResetText();
			}
			if(gigeRB.Checked)
			{
				if(!Lumenera.USB.dll.LucamSelectExternInterface(Lumenera.USB.dll.LucamExternalInterface.EXTERNALINTERFACE_GIGE))
				{
					MessageBox.Show("ERROR: Cannot Change to GiGe 2.0 Interface.");
					return;
				}
				else
				{
					usb2RB.Checked = false;
				}
				CameraSelectionCB.ResetText();
			}
		}

		/// <summary>
		/// Grabs one video frame and saves it under a name built from the file, exposure, gain and
		/// counter fields, then advances the counter.
		/// </summary>
		private void CaptureFileBtn_Click(object sender, System.EventArgs e)
		{
			byte[] buffer;
			byte[] rgbOut24;
			int size = 0;

			Lumenera.USB.dll.LucamConversion userConversion = new Lumenera.USB.dll.LucamConversion();
			Lumenera.USB.dll.LucamFrameFormat formatStr = new Lumenera.USB.dll.LucamFrameFormat();
			float colorFormat = 0;

			string outFile = "";
			int counter = 0;
			bool saved = false;

			//Read Format	
			try
			{
				formatStr = Lumenera.USB.api.GetFormat(hcam);
			}
			catch
			{
				MessageBox.Show("Error: Cannot Get video format");
				lastActionTs.Text = "try to Grab video Frame to save on file";
				return;
			}
			
			//Calculate Buffer Size
			size = (formatStr.Width/formatStr.SubSampleX)*(formatStr.Height/formatStr.SubSampleY);
			if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_16)
			{
				size *= 2;
			}
			//Allocate Buffer
			buffer = new byte[size];

			//Grab video frame
			if(!Lumenera.USB.dll.LucamTakeVideo(hcam, 1, buffer))
			{
				MessageBox.Show("Error: Cannot Grab video frame");
				lastActionTs.Text = "try to Grab video Frame";
				return;
			}

			//Suggested Conversion Method
			outFile = FileTB.Text + "_E" + ExposureTB.Text + "_G" + GainTB.Text + "_" + CounterTB.Text;
			userConversion.CorrectionMatrix = Lumenera.USB.dll.LucamCorrectionMatrix.CORRECTION_MATRIX_FLUORESCENT;
			userConversion.DemosaicMethod = Lumenera.USB.dll.LucamDemosaicMethod.DEMOSAIC_HIGHER_QUALITY;

			//Saving Image Block
			colorFormat = Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.COLOR_FORMAT);
			// Mono frames are saved as delivered: 8-bit as .bmp, 16-bit as .tiff.
			if(colorFormat == (float)Lumenera.USB.dll.LucamColorFormat.FORMAT_MONO) //If camera is BW or grayscale
			{
				if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_8) //if bit depth is 8
				{
					outFile = outFile + ".bmp";
					saved = Lumenera.USB.dll.LucamSaveImageEx(hcam, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, formatStr.PixelFormat, buffer, outFile);
				}
				else // if bit depth is 16
				{
					// A non-little-endian 16-bit format only raises a message; the file is still
					// saved.
					if(!Lumenera.USB.api.IsFormatLittleEndian(hcam))
					{
						MessageBox.Show("Not in littleEndian");
					}
					outFile = outFile + ".tiff";
					saved = Lumenera.USB.dll.LucamSaveImageEx(hcam, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, formatStr.PixelFormat, buffer, outFile);
				}
			}
			else // If color Camera
			{

				// size*3 fits both outputs: at 8 bits size is one byte per pixel, so 3 bytes per
				// pixel for RGB24; at 16 bits size is already doubled, giving 6 bytes per pixel
				// for RGB48. Example: 640x512 gives 983040 or 1966080 bytes.
				rgbOut24 = new byte[size*3];
				try
				{
					if(formatStr.PixelFormat == Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_8) // if bit depth is 8
					{
						outFile = outFile + ".bmp";
						Lumenera.USB.dll.LucamConvertFrameToRgb24(hcam, rgbOut24, buffer, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, formatStr.PixelFormat, ref userConversion);
						saved = Lumenera.USB.dll.LucamSaveImageEx(hcam, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_RGB24, rgbOut24, outFile); 
					
					}
					else //if bit depth is 16
					{
						outFile = outFile + ".tiff";
						Lumenera.USB.dll.LucamConvertFrameToRgb48(hcam, rgbOut24, buffer, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, formatStr.PixelFormat, ref userConversion);
						saved = Lumenera.USB.dll.LucamSaveImageEx(hcam, formatStr.Width/formatStr.SubSampleX, formatStr.Height/formatStr.SubSampleY, Lumenera.USB.dll.LucamPixelFormat.PIXELFORMAT_RGB48, rgbOut24, outFile);
					}
				}
				catch
				{
					MessageBox.Show("Error: Cannot Create RGB Image and save it");
					return;
				}
			}
			if(!saved)
			{
				MessageBox.Show("Error: Cannot save image to file");
				return;
			}
			// The counter advances only when the image is saved and the counter text is an integer.
			try
			{
				counter = Convert.ToInt32(CounterTB.Text);
			}
			catch
			{
				MessageBox.Show("Error: Counter must be a whole number");
				return;
			}
			counter++;
			CounterTB.Text = counter.ToString();
			lastActionTs.Text = "Grab video Frame and save it to file";
		}

		/// <summary>
		/// Closing the form validates the focused control only, as on Windows. Mono validates every
		/// text box on close, and each Validated sends the fields to a camera that may be closed.
		/// </summary>
		public override bool ValidateChildren()
		{
			return Validate(true);
		}
		#region to avoid Generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The camera and the components are released only when disposing is true; a
			// finalizer-driven call reaches only the base class.
			if( disposing )
			{
				// A camera still open when the form goes is closed as Disconnect closes it.
				if(connectionBtn.Text == "Disconnect")
				{
					connectionBtn_Click(this, EventArgs.Empty);
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankCameraForm));
			this.connectionBtn = new System.Windows.Forms.Button();
			this.wbBtn = new System.Windows.Forms.Button();
			this.AutoExposureBtn = new System.Windows.Forms.Button();
			this.aboutBtn = new System.Windows.Forms.Button();
			this.upBtn = new System.Windows.Forms.Button();
			this.RefreshBtn = new System.Windows.Forms.Button();
			this.snapBtn = new System.Windows.Forms.Button();
			this.prevBtn = new System.Windows.Forms.Button();
			this.captureBtn = new System.Windows.Forms.Button();
			this.frameGB = new System.Windows.Forms.GroupBox();
			this.HeigthLbl = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.ySubLbl = new System.Windows.Forms.Label();
			this.subXLbl = new System.Windows.Forms.Label();
			this.xOffLbl = new System.Windows.Forms.Label();
			this.widthLbl = new System.Windows.Forms.Label();
			this.pixelFormatLbl = new System.Windows.Forms.Label();
			this.bit16RBtn = new System.Windows.Forms.RadioButton();
			this.bit8RBtn = new System.Windows.Forms.RadioButton();
			this.BinnedCheckBox = new System.Windows.Forms.CheckBox();
			this.ySubTB = new System.Windows.Forms.TextBox();
			this.yOffTB = new System.Windows.Forms.TextBox();
			this.HeightTB = new System.Windows.Forms.TextBox();
			this.xSubTB = new System.Windows.Forms.TextBox();
			this.xOffTB = new System.Windows.Forms.TextBox();
			this.widthTB = new System.Windows.Forms.TextBox();
			this.PropGB = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.GainTB = new System.Windows.Forms.TextBox();
			this.ExposureTB = new System.Windows.Forms.TextBox();
			this.gainTxt = new System.Windows.Forms.TextBox();
			this.ExposureTxt = new System.Windows.Forms.TextBox();
			this.gainLbl = new System.Windows.Forms.Label();
			this.ExposureLbl = new System.Windows.Forms.Label();
			this.abtn = new System.Windows.Forms.Button();
			this.AutoEBtn = new System.Windows.Forms.Button();
			this.whiteBalanceBtn = new System.Windows.Forms.Button();
			this.refBtn = new System.Windows.Forms.Button();
			this.upDateBtn = new System.Windows.Forms.Button();
			this.capBtn = new System.Windows.Forms.Button();
			this.previewBtn = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lastActionTs = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBarTS = new System.Windows.Forms.ToolStripProgressBar();
			this.CameraSelectionCB = new System.Windows.Forms.ComboBox();
			this.interfaceGB = new System.Windows.Forms.GroupBox();
			this.gigeRB = new System.Windows.Forms.RadioButton();
			this.usb2RB = new System.Windows.Forms.RadioButton();
			this.FileInformationGB = new System.Windows.Forms.GroupBox();
			this.CaptureFileBtn = new System.Windows.Forms.Button();
			this.FileTB = new System.Windows.Forms.TextBox();
			this.CounterTB = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.frameGB.SuspendLayout();
			this.PropGB.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.interfaceGB.SuspendLayout();
			this.FileInformationGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// connectionBtn
			// 
			this.connectionBtn.Location = new System.Drawing.Point(198, 25);
			this.connectionBtn.Name = "connectionBtn";
			this.connectionBtn.Size = new System.Drawing.Size(85, 23);
			this.connectionBtn.TabIndex = 1;
			this.connectionBtn.Text = "Connect";
			this.connectionBtn.UseVisualStyleBackColor = true;
			this.connectionBtn.Click += new System.EventHandler(this.connectionBtn_Click);
			// 
			// wbBtn
			// 
			this.wbBtn.Location = new System.Drawing.Point(421, 87);
			this.wbBtn.Name = "wbBtn";
			this.wbBtn.Size = new System.Drawing.Size(75, 23);
			this.wbBtn.TabIndex = 8;
			this.wbBtn.Text = "WB";
			this.wbBtn.UseVisualStyleBackColor = true;
			this.wbBtn.Click += new System.EventHandler(this.wbBtn_Click);
			// 
			// AutoExposureBtn
			// 
			this.AutoExposureBtn.Location = new System.Drawing.Point(421, 60);
			this.AutoExposureBtn.Name = "AutoExposureBtn";
			this.AutoExposureBtn.Size = new System.Drawing.Size(75, 23);
			this.AutoExposureBtn.TabIndex = 7;
			this.AutoExposureBtn.Text = "AE";
			this.AutoExposureBtn.UseVisualStyleBackColor = true;
			this.AutoExposureBtn.Click += new System.EventHandler(this.AutoExposureBtn_Click);
			// 
			// aboutBtn
			// 
			this.aboutBtn.Location = new System.Drawing.Point(420, 25);
			this.aboutBtn.Name = "aboutBtn";
			this.aboutBtn.Size = new System.Drawing.Size(75, 23);
			this.aboutBtn.TabIndex = 11;
			this.aboutBtn.Text = "About";
			this.aboutBtn.UseVisualStyleBackColor = true;
			this.aboutBtn.Click += new System.EventHandler(this.aboutBtn_Click);
			// 
			// upBtn
			// 
			this.upBtn.Location = new System.Drawing.Point(421, 139);
			this.upBtn.Name = "upBtn";
			this.upBtn.Size = new System.Drawing.Size(75, 23);
			this.upBtn.TabIndex = 10;
			this.upBtn.Text = "Update";
			this.upBtn.UseVisualStyleBackColor = true;
			this.upBtn.Click += new System.EventHandler(this.upBtn_Click);
			// 
			// RefreshBtn
			// 
			this.RefreshBtn.Location = new System.Drawing.Point(421, 113);
			this.RefreshBtn.Name = "RefreshBtn";
			this.RefreshBtn.Size = new System.Drawing.Size(75, 23);
			this.RefreshBtn.TabIndex = 9;
			this.RefreshBtn.Text = "Refresh";
			this.RefreshBtn.UseVisualStyleBackColor = true;
			this.RefreshBtn.Click += new System.EventHandler(this.RefreshBtn_Click);
			// 
			// snapBtn
			// 
			this.snapBtn.Location = new System.Drawing.Point(421, 166);
			this.snapBtn.Name = "snapBtn";
			this.snapBtn.Size = new System.Drawing.Size(75, 23);
			this.snapBtn.TabIndex = 6;
			this.snapBtn.Text = "SnapShot";
			this.snapBtn.UseVisualStyleBackColor = true;
			this.snapBtn.Click += new System.EventHandler(this.snapBtn_Click);
			// 
			// prevBtn
			// 
			this.prevBtn.Location = new System.Drawing.Point(421, 195);
			this.prevBtn.Name = "prevBtn";
			this.prevBtn.Size = new System.Drawing.Size(75, 23);
			this.prevBtn.TabIndex = 4;
			this.prevBtn.Text = "Preview";
			this.prevBtn.UseVisualStyleBackColor = true;
			this.prevBtn.Click += new System.EventHandler(this.prevBtn_Click);
			// 
			// captureBtn
			// 
			this.captureBtn.Location = new System.Drawing.Point(421, 224);
			this.captureBtn.Name = "captureBtn";
			this.captureBtn.Size = new System.Drawing.Size(75, 23);
			this.captureBtn.TabIndex = 5;
			this.captureBtn.Text = "Capture";
			this.captureBtn.UseVisualStyleBackColor = true;
			this.captureBtn.Click += new System.EventHandler(this.captureBtn_Click);
			// 
			// frameGB
			// 
			this.frameGB.Controls.Add(this.HeigthLbl);
			this.frameGB.Controls.Add(this.label8);
			this.frameGB.Controls.Add(this.ySubLbl);
			this.frameGB.Controls.Add(this.subXLbl);
			this.frameGB.Controls.Add(this.xOffLbl);
			this.frameGB.Controls.Add(this.widthLbl);
			this.frameGB.Controls.Add(this.pixelFormatLbl);
			this.frameGB.Controls.Add(this.bit16RBtn);
			this.frameGB.Controls.Add(this.bit8RBtn);
			this.frameGB.Controls.Add(this.BinnedCheckBox);
			this.frameGB.Controls.Add(this.ySubTB);
			this.frameGB.Controls.Add(this.yOffTB);
			this.frameGB.Controls.Add(this.HeightTB);
			this.frameGB.Controls.Add(this.xSubTB);
			this.frameGB.Controls.Add(this.xOffTB);
			this.frameGB.Controls.Add(this.widthTB);
			this.frameGB.Location = new System.Drawing.Point(13, 60);
			this.frameGB.Name = "frameGB";
			this.frameGB.Size = new System.Drawing.Size(271, 114);
			this.frameGB.TabIndex = 2;
			this.frameGB.TabStop = false;
			this.frameGB.Text = "Frame format";
			// 
			// HeigthLbl
			// 
			this.HeigthLbl.AutoSize = true;
			this.HeigthLbl.Location = new System.Drawing.Point(168, 14);
			this.HeigthLbl.Name = "HeigthLbl";
			this.HeigthLbl.Size = new System.Drawing.Size(38, 13);
			this.HeigthLbl.TabIndex = 15;
			this.HeigthLbl.Text = "Height";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(162, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(45, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Y Offset";
			// 
			// ySubLbl
			// 
			this.ySubLbl.AutoSize = true;
			this.ySubLbl.Location = new System.Drawing.Point(133, 67);
			this.ySubLbl.Name = "ySubLbl";
			this.ySubLbl.Size = new System.Drawing.Size(74, 13);
			this.ySubLbl.TabIndex = 13;
			this.ySubLbl.Text = "Sub Sample Y";
			// 
			// subXLbl
			// 
			this.subXLbl.AutoSize = true;
			this.subXLbl.Location = new System.Drawing.Point(6, 67);
			this.subXLbl.Name = "subXLbl";
			this.subXLbl.Size = new System.Drawing.Size(74, 13);
			this.subXLbl.TabIndex = 12;
			this.subXLbl.Text = "Sub Sample X";
			// 
			// xOffLbl
			// 
			this.xOffLbl.AutoSize = true;
			this.xOffLbl.Location = new System.Drawing.Point(35, 43);
			this.xOffLbl.Name = "xOffLbl";
			this.xOffLbl.Size = new System.Drawing.Size(45, 13);
			this.xOffLbl.TabIndex = 11;
			this.xOffLbl.Text = "X Offset";
			// 
			// widthLbl
			// 
			this.widthLbl.AutoSize = true;
			this.widthLbl.Location = new System.Drawing.Point(45, 14);
			this.widthLbl.Name = "widthLbl";
			this.widthLbl.Size = new System.Drawing.Size(35, 13);
			this.widthLbl.TabIndex = 10;
			this.widthLbl.Text = "Width";
			// 
			// pixelFormatLbl
			// 
			this.pixelFormatLbl.AutoSize = true;
			this.pixelFormatLbl.Location = new System.Drawing.Point(6, 93);
			this.pixelFormatLbl.Name = "pixelFormatLbl";
			this.pixelFormatLbl.Size = new System.Drawing.Size(64, 13);
			this.pixelFormatLbl.TabIndex = 9;
			this.pixelFormatLbl.Text = "Pixel Format";
			// 
			// bit16RBtn
			// 
			this.bit16RBtn.AutoSize = true;
			this.bit16RBtn.Location = new System.Drawing.Point(133, 91);
			this.bit16RBtn.Name = "bit16RBtn";
			this.bit16RBtn.Size = new System.Drawing.Size(57, 17);
			this.bit16RBtn.TabIndex = 7;
			this.bit16RBtn.TabStop = true;
			this.bit16RBtn.Text = "16-Bits";
			this.bit16RBtn.UseVisualStyleBackColor = true;
			this.bit16RBtn.Click += new System.EventHandler(this.upBtn_Click);
			// 
			// bit8RBtn
			// 
			this.bit8RBtn.AutoSize = true;
			this.bit8RBtn.Location = new System.Drawing.Point(76, 91);
			this.bit8RBtn.Name = "bit8RBtn";
			this.bit8RBtn.Size = new System.Drawing.Size(51, 17);
			this.bit8RBtn.TabIndex = 6;
			this.bit8RBtn.TabStop = true;
			this.bit8RBtn.Text = "8-Bits";
			this.bit8RBtn.UseVisualStyleBackColor = true;
			this.bit8RBtn.Click += new System.EventHandler(this.upBtn_Click);
			// 
			// BinnedCheckBox
			// 
			this.BinnedCheckBox.AutoSize = true;
			this.BinnedCheckBox.Location = new System.Drawing.Point(196, 92);
			this.BinnedCheckBox.Name = "BinnedCheckBox";
			this.BinnedCheckBox.Size = new System.Drawing.Size(59, 17);
			this.BinnedCheckBox.TabIndex = 8;
			this.BinnedCheckBox.Text = "Binned";
			this.BinnedCheckBox.UseVisualStyleBackColor = true;
			this.BinnedCheckBox.Click += new System.EventHandler(this.upBtn_Click);
			// 
			// ySubTB
			// 
			this.ySubTB.Location = new System.Drawing.Point(213, 60);
			this.ySubTB.Name = "ySubTB";
			this.ySubTB.Size = new System.Drawing.Size(43, 20);
			this.ySubTB.TabIndex = 5;
			this.ySubTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// yOffTB
			// 
			this.yOffTB.Location = new System.Drawing.Point(213, 37);
			this.yOffTB.Name = "yOffTB";
			this.yOffTB.Size = new System.Drawing.Size(43, 20);
			this.yOffTB.TabIndex = 3;
			this.yOffTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// HeightTB
			// 
			this.HeightTB.Location = new System.Drawing.Point(213, 11);
			this.HeightTB.Name = "HeightTB";
			this.HeightTB.Size = new System.Drawing.Size(43, 20);
			this.HeightTB.TabIndex = 1;
			this.HeightTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// xSubTB
			// 
			this.xSubTB.Location = new System.Drawing.Point(86, 64);
			this.xSubTB.Name = "xSubTB";
			this.xSubTB.Size = new System.Drawing.Size(41, 20);
			this.xSubTB.TabIndex = 4;
			this.xSubTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// xOffTB
			// 
			this.xOffTB.Location = new System.Drawing.Point(86, 37);
			this.xOffTB.Name = "xOffTB";
			this.xOffTB.Size = new System.Drawing.Size(41, 20);
			this.xOffTB.TabIndex = 2;
			this.xOffTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// widthTB
			// 
			this.widthTB.Location = new System.Drawing.Point(86, 11);
			this.widthTB.Name = "widthTB";
			this.widthTB.Size = new System.Drawing.Size(41, 20);
			this.widthTB.TabIndex = 0;
			this.widthTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// PropGB
			// 
			this.PropGB.Controls.Add(this.label3);
			this.PropGB.Controls.Add(this.label1);
			this.PropGB.Controls.Add(this.GainTB);
			this.PropGB.Controls.Add(this.ExposureTB);
			this.PropGB.Location = new System.Drawing.Point(289, 60);
			this.PropGB.Name = "PropGB";
			this.PropGB.Size = new System.Drawing.Size(126, 114);
			this.PropGB.TabIndex = 3;
			this.PropGB.TabStop = false;
			this.PropGB.Text = "Properties";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(36, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Gain";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Exposure (ms)";
			// 
			// GainTB
			// 
			this.GainTB.Location = new System.Drawing.Point(85, 44);
			this.GainTB.Name = "GainTB";
			this.GainTB.Size = new System.Drawing.Size(35, 20);
			this.GainTB.TabIndex = 2;
			this.GainTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// ExposureTB
			// 
			this.ExposureTB.Location = new System.Drawing.Point(85, 16);
			this.ExposureTB.Name = "ExposureTB";
			this.ExposureTB.Size = new System.Drawing.Size(35, 20);
			this.ExposureTB.TabIndex = 1;
			this.ExposureTB.Validated += new System.EventHandler(this.upBtn_Click);
			// 
			// gainTxt
			// 
			this.gainTxt.Location = new System.Drawing.Point(82, 43);
			this.gainTxt.Name = "gainTxt";
			this.gainTxt.Size = new System.Drawing.Size(36, 20);
			this.gainTxt.TabIndex = 3;
			// 
			// ExposureTxt
			// 
			this.ExposureTxt.Location = new System.Drawing.Point(82, 18);
			this.ExposureTxt.Name = "ExposureTxt";
			this.ExposureTxt.Size = new System.Drawing.Size(36, 20);
			this.ExposureTxt.TabIndex = 2;
			// 
			// gainLbl
			// 
			this.gainLbl.AutoSize = true;
			this.gainLbl.Location = new System.Drawing.Point(6, 46);
			this.gainLbl.Name = "gainLbl";
			this.gainLbl.Size = new System.Drawing.Size(29, 13);
			this.gainLbl.TabIndex = 1;
			this.gainLbl.Text = "Gain";
			// 
			// ExposureLbl
			// 
			this.ExposureLbl.AutoSize = true;
			this.ExposureLbl.Location = new System.Drawing.Point(6, 21);
			this.ExposureLbl.Name = "ExposureLbl";
			this.ExposureLbl.Size = new System.Drawing.Size(70, 13);
			this.ExposureLbl.TabIndex = 0;
			this.ExposureLbl.Text = "Exposure(ms)";
			// 
			// abtn
			// 
			this.abtn.Location = new System.Drawing.Point(475, 13);
			this.abtn.Name = "abtn";
			this.abtn.Size = new System.Drawing.Size(75, 23);
			this.abtn.TabIndex = 4;
			this.abtn.Text = "About";
			this.abtn.UseVisualStyleBackColor = true;
			// 
			// AutoEBtn
			// 
			this.AutoEBtn.Location = new System.Drawing.Point(475, 42);
			this.AutoEBtn.Name = "AutoEBtn";
			this.AutoEBtn.Size = new System.Drawing.Size(75, 23);
			this.AutoEBtn.TabIndex = 3;
			this.AutoEBtn.Text = "AE";
			this.AutoEBtn.UseVisualStyleBackColor = true;
			// 
			// whiteBalanceBtn
			// 
			this.whiteBalanceBtn.Location = new System.Drawing.Point(421, 87);
			this.whiteBalanceBtn.Name = "whiteBalanceBtn";
			this.whiteBalanceBtn.Size = new System.Drawing.Size(75, 23);
			this.whiteBalanceBtn.TabIndex = 2;
			this.whiteBalanceBtn.Text = "WB";
			this.whiteBalanceBtn.UseVisualStyleBackColor = true;
			// 
			// refBtn
			// 
			this.refBtn.Location = new System.Drawing.Point(421, 113);
			this.refBtn.Name = "refBtn";
			this.refBtn.Size = new System.Drawing.Size(75, 23);
			this.refBtn.TabIndex = 6;
			this.refBtn.Text = "Refresh";
			this.refBtn.UseVisualStyleBackColor = true;
			// 
			// upDateBtn
			// 
			this.upDateBtn.Location = new System.Drawing.Point(421, 139);
			this.upDateBtn.Name = "upDateBtn";
			this.upDateBtn.Size = new System.Drawing.Size(75, 23);
			this.upDateBtn.TabIndex = 5;
			this.upDateBtn.Text = "Update";
			this.upDateBtn.UseVisualStyleBackColor = true;
			// 
			// capBtn
			// 
			this.capBtn.Location = new System.Drawing.Point(340, 166);
			this.capBtn.Name = "capBtn";
			this.capBtn.Size = new System.Drawing.Size(75, 23);
			this.capBtn.TabIndex = 9;
			this.capBtn.Text = "Capture";
			this.capBtn.UseVisualStyleBackColor = true;
			// 
			// previewBtn
			// 
			this.previewBtn.Location = new System.Drawing.Point(249, 166);
			this.previewBtn.Name = "previewBtn";
			this.previewBtn.Size = new System.Drawing.Size(75, 23);
			this.previewBtn.TabIndex = 8;
			this.previewBtn.Text = "Preview";
			this.previewBtn.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Gain";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(168, 14);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(38, 13);
			this.label9.TabIndex = 15;
			this.label9.Text = "Height";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(213, 60);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(43, 20);
			this.textBox8.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(133, 67);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(74, 13);
			this.label7.TabIndex = 13;
			this.label7.Text = "Sub Sample Y";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(86, 37);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(41, 20);
			this.textBox4.TabIndex = 1;
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(86, 64);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(41, 20);
			this.textBox5.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.gainTxt);
			this.groupBox2.Controls.Add(this.ExposureTxt);
			this.groupBox2.Controls.Add(this.gainLbl);
			this.groupBox2.Controls.Add(this.ExposureLbl);
			this.groupBox2.Location = new System.Drawing.Point(289, 46);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(126, 114);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Properties";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lastActionTs,
            this.toolStripStatusLabel1,
            this.progressBarTS});
			this.statusStrip1.Location = new System.Drawing.Point(0, 268);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(508, 22);
			this.statusStrip1.TabIndex = 12;
			// 
			// lastActionTs
			// 
			this.lastActionTs.Name = "lastActionTs";
			this.lastActionTs.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// progressBarTS
			// 
			this.progressBarTS.Enabled = false;
			this.progressBarTS.Name = "progressBarTS";
			this.progressBarTS.Size = new System.Drawing.Size(100, 16);
			this.progressBarTS.Visible = false;
			// 
			// CameraSelectionCB
			// 
			this.CameraSelectionCB.FormattingEnabled = true;
			this.CameraSelectionCB.Location = new System.Drawing.Point(13, 27);
			this.CameraSelectionCB.Name = "CameraSelectionCB";
			this.CameraSelectionCB.Size = new System.Drawing.Size(180, 21);
			this.CameraSelectionCB.TabIndex = 0;
			this.CameraSelectionCB.DropDown += new System.EventHandler(this.CameraSelectionCB_DropDown);
			// 
			// interfaceGB
			// 
			this.interfaceGB.Controls.Add(this.gigeRB);
			this.interfaceGB.Controls.Add(this.usb2RB);
			this.interfaceGB.Location = new System.Drawing.Point(289, 12);
			this.interfaceGB.Name = "interfaceGB";
			this.interfaceGB.Size = new System.Drawing.Size(127, 42);
			this.interfaceGB.TabIndex = 13;
			this.interfaceGB.TabStop = false;
			this.interfaceGB.Text = "Interface";
			// 
			// gigeRB
			// 
			this.gigeRB.AutoSize = true;
			this.gigeRB.Location = new System.Drawing.Point(77, 19);
			this.gigeRB.Name = "gigeRB";
			this.gigeRB.Size = new System.Drawing.Size(48, 17);
			this.gigeRB.TabIndex = 2;
			this.gigeRB.Text = "GigE";
			this.gigeRB.UseVisualStyleBackColor = true;
			this.gigeRB.CheckedChanged += new System.EventHandler(this.usb2RB_CheckedChanged);
			// 
			// usb2RB
			// 
			this.usb2RB.AutoSize = true;
			this.usb2RB.Checked = true;
			this.usb2RB.Location = new System.Drawing.Point(6, 19);
			this.usb2RB.Name = "usb2RB";
			this.usb2RB.Size = new System.Drawing.Size(65, 17);
			this.usb2RB.TabIndex = 1;
			this.usb2RB.TabStop = true;
			this.usb2RB.Text = "USB 2.0";
			this.usb2RB.UseVisualStyleBackColor = true;
			this.usb2RB.CheckedChanged += new System.EventHandler(this.usb2RB_CheckedChanged);
			// 
			// FileInformationGB
			// 
			this.FileInformationGB.Controls.Add(this.CaptureFileBtn);
			this.FileInformationGB.Controls.Add(this.FileTB);
			this.FileInformationGB.Controls.Add(this.CounterTB);
			this.FileInformationGB.Controls.Add(this.label6);
			this.FileInformationGB.Controls.Add(this.label5);
			this.FileInformationGB.Location = new System.Drawing.Point(13, 180);
			this.FileInformationGB.Name = "FileInformationGB";
			this.FileInformationGB.Size = new System.Drawing.Size(403, 76);
			this.FileInformationGB.TabIndex = 14;
			this.FileInformationGB.TabStop = false;
			this.FileInformationGB.Text = "File Information";
			// 
			// CaptureFileBtn
			// 
			this.CaptureFileBtn.Location = new System.Drawing.Point(276, 44);
			this.CaptureFileBtn.Name = "CaptureFileBtn";
			this.CaptureFileBtn.Size = new System.Drawing.Size(119, 23);
			this.CaptureFileBtn.TabIndex = 6;
			this.CaptureFileBtn.Text = "&Capture to file.";
			this.CaptureFileBtn.UseVisualStyleBackColor = true;
			this.CaptureFileBtn.Click += new System.EventHandler(this.CaptureFileBtn_Click);
			// 
			// FileTB
			// 
			this.FileTB.Location = new System.Drawing.Point(86, 13);
			this.FileTB.Name = "FileTB";
			this.FileTB.Size = new System.Drawing.Size(232, 20);
			this.FileTB.TabIndex = 5;
			this.FileTB.Text = "picture";
			// 
			// CounterTB
			// 
			this.CounterTB.Location = new System.Drawing.Point(86, 46);
			this.CounterTB.Name = "CounterTB";
			this.CounterTB.Size = new System.Drawing.Size(100, 20);
			this.CounterTB.TabIndex = 3;
			this.CounterTB.Text = "0";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Counter";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "File";
			// 
			// BlankCameraForm
			// 
			this.AcceptButton = this.upBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(508, 290);
			this.Controls.Add(this.FileInformationGB);
			this.Controls.Add(this.interfaceGB);
			this.Controls.Add(this.CameraSelectionCB);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.PropGB);
			this.Controls.Add(this.frameGB);
			this.Controls.Add(this.captureBtn);
			this.Controls.Add(this.prevBtn);
			this.Controls.Add(this.snapBtn);
			this.Controls.Add(this.RefreshBtn);
			this.Controls.Add(this.upBtn);
			this.Controls.Add(this.aboutBtn);
			this.Controls.Add(this.AutoExposureBtn);
			this.Controls.Add(this.wbBtn);
			this.Controls.Add(this.connectionBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "BlankCameraForm";
			this.Text = "Capture To File";
			this.Load += new System.EventHandler(this.BlankCameraForm_Load);
			this.frameGB.ResumeLayout(false);
			this.frameGB.PerformLayout();
			this.PropGB.ResumeLayout(false);
			this.PropGB.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.interfaceGB.ResumeLayout(false);
			this.interfaceGB.PerformLayout();
			this.FileInformationGB.ResumeLayout(false);
			this.FileInformationGB.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion 
	}
}
