/*
 * Runs the main form through xUnit tests. Each test builds and shows a fresh form, works its
 * controls by name as a user would, and checks text fields, status items, open windows and camera
 * properties. Modal dialogs are answered by a timer that fires inside their message loop. Image
 * windows are checked by size and by how varied their pixels are. Dispose disconnects, selects USB
 * 2.0 again and closes every open form, because the interface choice and the camera handles live
 * in static state that all tests share; for the same reason tests do not run in parallel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlankCamera.Tests
{
	/// <summary>
	/// Drives the main form, created and shown as Program creates it, against the simulated cameras:
	/// list entry 0 is the colour camera (800 x 600), entry 1 the mono one (640 x 480).
	/// </summary>
	public class BlankCameraFormTests : IDisposable
	{
		readonly BlankCameraForm form = new BlankCameraForm();

		public BlankCameraFormTests()
		{
			form.Show();
			form.Activate();
			// Processes the window messages queued by showing the form before any test touches the
			// controls.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// A test that left a camera connected has it released here, before its windows are
			// closed.
			if(Text("connectionBtn") == "Disconnect")
			{
				Click("connectionBtn");
			}
			// The interface choice persists in the camera library's static state, so later tests
			// would otherwise start on GigE.
			Get<RadioButton>("usb2RB").Checked = true;
			// ToArray takes a snapshot first, because closing a form removes it from OpenForms
			// while the loop is still running.
			foreach(Form open in Application.OpenForms.Cast<Form>().ToArray())
			{
				open.Close();
				open.Dispose();
			}
		}

		T Get<T>(string name) where T : Control
		{
			// Find also searches nested group boxes. Single makes a control name that is missing
			// or duplicated fail the test.
			return (T)form.Controls.Find(name, true).Single();
		}

		string Text(string name)
		{
			return Get<Control>(name).Text;
		}

		void SetText(string name, string text)
		{
			Get<Control>(name).Text = text;
		}

		// As with a mouse click, the button takes the focus before its Click runs.
		void Click(string name)
		{
			Get<Button>(name).Focus();
			Get<Button>(name).PerformClick();
			// Drains the messages queued during the click before the caller asserts.
			Application.DoEvents();
		}

		// Clicks the button while a timer hands the modal form that the click opens to answer.
		void ClickAndAnswer(string name, Func<Form, bool> opened, Action<Form> answer)
		{
			// PerformClick returns only after the modal form closes, because that form runs its
			// own message loop. The timer ticks inside that loop every 200 ms and answers the
			// first open form that the opened test matches. If the click opens nothing, Click
			// simply returns.
			Timer closer = new Timer();
			closer.Interval = 200;
			closer.Tick += delegate
			{
				Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(opened);
				if(shown != null)
				{
					answer(shown);
				}
			};
			closer.Start();
			Click(name);
			// Disposing the timer stops it, so it cannot act on forms opened by later tests.
			closer.Dispose();
		}

		ToolStripItem Status(string name)
		{
			return Get<StatusStrip>("statusStrip1").Items[name];
		}

		string[] DropDown()
		{
			ComboBox cameras = Get<ComboBox>("CameraSelectionCB");
			// Raises DropDown through the protected OnDropDown, as opening the list would; the
			// entries are read only after this.
			typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cameras, new object[] { EventArgs.Empty });
			return cameras.Items.Cast<string>().ToArray();
		}

		void Connect(int entry)
		{
			DropDown();
			// The list must be filled by DropDown first, or this index is out of range.
			Get<ComboBox>("CameraSelectionCB").SelectedIndex = entry;
			Click("connectionBtn");
		}

		static T Last<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Last();
		}

		// The newest image window: its title starts with the prefix, and it shows a frame of that
		// size with more than a few colours along its diagonal.
		static Bitmap Shown(string prefix, Size size)
		{
			imageDisplay display = Last<imageDisplay>();
			Assert.StartsWith(prefix, display.Text);
			Bitmap image = (Bitmap)display.Controls.OfType<PictureBox>().Single().Image;
			Assert.Equal(size, image.Size);
			// Takes 64 samples along the diagonal: for an 800 x 600 image, sample n = 32 reads
			// (400, 300). Requiring more than four distinct colours rules out a flat or blank
			// image.
			Assert.True(Enumerable.Range(0, 64).Select(n => image.GetPixel(n * image.Width / 64, n * image.Height / 64).ToArgb()).Distinct().Count() > 4);
			return image;
		}

		[Fact]
		public void StartsWithEveryCameraControlDisabled()
		{
			foreach(string name in new[] { "frameGB", "PropGB", "aboutBtn", "RefreshBtn", "upBtn", "snapBtn", "prevBtn", "captureBtn", "AutoExposureBtn", "wbBtn", "FileInformationGB" })
			{
				Assert.False(Get<Control>(name).Enabled, name);
			}
			Assert.Equal("Load Blank Camera", Status("lastActionTs").Text);
		}

		[Fact]
		public void InterfaceDecidesTheCamerasListed()
		{
			// Each entry is the hex camera ID, an arrow and the serial number.
			Assert.Equal(new[] { "0x3A1 --> S/N: 20117", "0x3A2 --> S/N: 20342" }, DropDown());
			Get<RadioButton>("gigeRB").Checked = true;
			Assert.Equal(new[] { "0x5C4 --> S/N: 41006" }, DropDown());
			Get<RadioButton>("usb2RB").Checked = true;
			Assert.Equal(2, DropDown().Length);
		}

		[Fact]
		public void ConnectOpensTheSelectedCameraAndDisconnectClosesIt()
		{
			Connect(1);
			Assert.Equal("Disconnect", Text("connectionBtn"));
			Assert.True(Get<Control>("frameGB").Enabled);
			Assert.False(Get<Control>("CameraSelectionCB").Enabled);
			Assert.Equal("640", Text("widthTB"));
			Assert.Equal("480", Text("HeightTB"));
			// 10 is the exposure that a camera is reset to when it is opened.
			Assert.Equal("10", Text("ExposureTB"));
			Assert.True(Get<RadioButton>("bit8RBtn").Checked);

			Click("connectionBtn");
			Assert.Equal("Connect", Text("connectionBtn"));
			Assert.False(Get<Control>("frameGB").Enabled);
			Assert.True(Get<Control>("CameraSelectionCB").Enabled);
		}

		[Fact]
		public void UpdateSendsTheFieldsAndKeepsAFormatTheCameraRefuses()
		{
			Connect(1);
			SetText("widthTB", "320");
			SetText("xOffTB", "100");
			SetText("xSubTB", "2");
			SetText("ySubTB", "2");
			SetText("ExposureTB", "25");
			SetText("GainTB", "2");
			Get<CheckBox>("BinnedCheckBox").Checked = true;
			Click("upBtn");
			SetText("widthTB", "1");
			SetText("ExposureTB", "1");
			// Refresh reloads the fields from the camera, overwriting the unsent width 1 and
			// exposure 1, so the assertions see only what the camera kept.
			Click("RefreshBtn");
			Assert.Equal(new[] { "320", "100", "2", "2", "25", "2" }, new[] { "widthTB", "xOffTB", "xSubTB", "ySubTB", "ExposureTB", "GainTB" }.Select(Text));
			Assert.True(Get<CheckBox>("BinnedCheckBox").Checked);

			Get<CheckBox>("BinnedCheckBox").Checked = false;
			Click("upBtn");
			Assert.False(Get<CheckBox>("BinnedCheckBox").Checked);

			// Past the sensor's edge, or a subsampling the camera lacks: the old format stays.
			SetText("widthTB", "600");
			Click("upBtn");
			// From x offset 100, a width of 600 reaches 700, past the 640-wide sensor, so the
			// format check refuses it.
			Assert.Equal("320", Text("widthTB"));
			SetText("xSubTB", "3");
			Click("upBtn");
			// The mono camera offers subsampling of 1, 2, 4 and 8 only.
			Assert.Equal("2", Text("xSubTB"));
		}

		[Fact]
		public void CaptureShowsTheColourFrame()
		{
			Connect(0);
			Click("captureBtn");
			Bitmap image = Shown("Video_", new Size(800, 600));
			Color pixel = image.GetPixel(50, 500);
			// Unequal red and blue at this pixel shows that the Bayer frame was converted into
			// colour rather than grey.
			Assert.NotEqual(pixel.R, pixel.B);
		}

		[Fact]
		public void SnapShotShowsTheMonoFrameAtSixteenBitsSubsampled()
		{
			Connect(1);
			// Exposure text that is no number is reported, and the wait cursor goes.
			SetText("ExposureTB", "");
			Form box = null;
			// The error box is recognised by its title; closing it lets the click handler finish.
			ClickAndAnswer("snapBtn", f => f.Text == "Blank Camera", shown =>
			{
				box = shown;
				box.Close();
			});
			Assert.NotNull(box);
			Assert.Equal("try to take snapshot", Status("lastActionTs").Text);
			Assert.False(form.UseWaitCursor);
			Assert.Empty(Application.OpenForms.OfType<imageDisplay>());
			SetText("ExposureTB", "10");

			SetText("xSubTB", "2");
			SetText("ySubTB", "2");
			Get<RadioButton>("bit16RBtn").PerformClick();
			Click("snapBtn");
			// Subsampling by 2 halves 640 x 480 to 320 x 240.
			Bitmap image = Shown("Snapshot_", new Size(320, 240));
			Color pixel = image.GetPixel(100, 200);
			// Equal channels show a mono frame converted to grey; a nonzero value shows light
			// reached the pixel.
			Assert.True(pixel.R == pixel.G && pixel.G == pixel.B && pixel.R > 0);
		}

		[Theory]
		[InlineData(0, PixelFormat.Format24bppRgb, 3)]
		[InlineData(1, PixelFormat.Format8bppIndexed, 1)]
		public void CaptureToFileWritesNumberedFiles(int entry, PixelFormat bmpFormat, int tiffSamples)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			string before = Environment.CurrentDirectory;
			// The files are read from this folder by bare name, so the working directory is moved
			// into a fresh temporary folder and restored in finally.
			Environment.CurrentDirectory = folder;
			try
			{
				Connect(entry);
				Size size = new Size(int.Parse(Text("widthTB")), int.Parse(Text("HeightTB")));
				Click("CaptureFileBtn");
				using(Bitmap saved = new Bitmap(Path.Combine(folder, "picture_E10_G1_0.bmp")))
				{
					Assert.Equal(size, saved.Size);
					// 8-bit data is saved as a .bmp: 24-bit for the colour camera, indexed grey
					// for the mono one.
					Assert.Equal(bmpFormat, saved.PixelFormat);
				}
				Assert.Equal("1", Text("CounterTB"));

				Get<RadioButton>("bit16RBtn").PerformClick();
				Click("CaptureFileBtn");
				// At 16 bits the file is a TIFF, since the camera library writes .bmp only for
				// 8-bit data.
				using(Tiff tiff = Tiff.Open(Path.Combine(folder, "picture_E10_G1_1.tiff"), "r"))
				{
					Assert.Equal(size.Width, tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt());
					Assert.Equal(16, tiff.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt());
					Assert.Equal(tiffSamples, tiff.GetField(TiffTag.SAMPLESPERPIXEL)[0].ToInt());
				}
				Assert.Equal("2", Text("CounterTB"));
			}
			finally
			{
				Environment.CurrentDirectory = before;
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void PreviewStreamsUntilStopAndUpdateRestartsIt()
		{
			Connect(0);
			Click("prevBtn");
			PreviewForm preview = Last<PreviewForm>();
			IntPtr hcam = preview.CameraHandle;
			Lumenera.USB.dll.LucamFrameFormat format = Lumenera.USB.api.GetFormat(hcam);
			// The camera refuses a new format while it streams.
			Assert.False(Lumenera.USB.dll.LucamSetFormat(hcam, ref format, 15));
			Assert.True(Get<Control>("AutoExposureBtn").Enabled);

			SetText("widthTB", "400");
			Click("upBtn");
			// The camera accepted width 400 even though it refuses formats while streaming, so
			// Update must have stopped the stream first; the asserts below show it then reopened
			// the preview in a new window.
			Assert.Equal(400, Lumenera.USB.api.GetFormat(hcam).Width);
			Assert.True(preview.IsDisposed);
			Assert.NotSame(preview, Last<PreviewForm>());
			Assert.Equal("Stop", Text("prevBtn"));

			Click("prevBtn");
			Assert.Empty(Application.OpenForms.OfType<PreviewForm>());
			Assert.False(Get<Control>("wbBtn").Enabled);
			// With the preview stopped, the stream has ended and the camera accepts a format
			// again.
			Assert.True(Lumenera.USB.dll.LucamSetFormat(hcam, ref format, 15));
		}

		[Fact]
		public void AutoExposureRaisesADarkFrameTowardTheTarget()
		{
			Connect(0);
			Click("prevBtn");
			Click("AutoExposureBtn");
			string shown = Text("ExposureTB");
			// Starting from exposure 10, a value above 20 shows the dark frame's exposure was more
			// than doubled. Refresh rereading the same text shows the camera kept it.
			Assert.True(float.Parse(shown) > 20);
			Click("RefreshBtn");
			Assert.Equal(shown, Text("ExposureTB"));
		}

		[Fact]
		public void WhiteBalanceMovesTheRedAndBlueGains()
		{
			Connect(0);
			Click("prevBtn");
			IntPtr hcam = Last<PreviewForm>().CameraHandle;
			Click("wbBtn");
			// The scene's light is warm: red comes down and blue goes up to meet green.
			Assert.True(Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_RED) < 0.95f);
			Assert.True(Lumenera.USB.api.GetProperty(hcam, Lumenera.USB.dll.LucamProperty.GAIN_BLUE) > 1.2f);
			Assert.Equal("White Balance", Status("lastActionTs").Text);
			Assert.False(Status("progressBarTS").Visible);
		}

		[Fact]
		public void AboutNamesTheConnectedCamera()
		{
			Connect(1);
			string shown = null;
			ClickAndAnswer("aboutBtn", f => f is AboutForm, about =>
			{
				shown = string.Join("|", about.Controls.OfType<Label>().Select(l => l.Text));
				// Clicking the only button, OK, closes the dialog and lets the click return.
				about.Controls.OfType<Button>().Single().PerformClick();
			});
			// These are the ID and serial number of list entry 1, the mono camera.
			Assert.Contains("0x3A2", shown);
			Assert.Contains("20342", shown);
		}
	}
}
