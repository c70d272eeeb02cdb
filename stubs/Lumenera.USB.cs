// Stand-in for the camera library (Lumenera.USB.dll and Lumenera.USB.api) and for the cameras
// behind it, which can't be had here. It simulates a colour (Bayer) and a monochrome camera on
// USB 2.0 and one camera on GigE. Their frames show a synthetic scene of moving colour bars whose
// brightness follows exposure and gain; conversion, white balance, auto exposure, file saving and
// the live display into a window are computed from those frames.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;

namespace Lumenera.USB
{
	/// <summary>
	/// Types of the camera library and its calls that report failure by returning false.
	/// </summary>
	public static class dll
	{
		public enum LucamPixelFormat
		{
			PIXELFORMAT_8 = 0,
			PIXELFORMAT_16 = 1,
			PIXELFORMAT_RGB24 = 2,
			PIXELFORMAT_RGB48 = 3
		}

		public enum LucamFrameFormatFlag
		{
			FORMATFLAG_BINNING = 1
		}

		public enum LucamProperty
		{
			EXPOSURE,
			GAIN,
			GAIN_RED,
			GAIN_BLUE,
			GAIN_GREEN1,
			GAIN_GREEN2,
			COLOR_FORMAT
		}

		public enum LucamColorFormat
		{
			FORMAT_MONO = 0,
			FORMAT_BAYER_RGGB = 8
		}

		public enum LucamCorrectionMatrix
		{
			CORRECTION_MATRIX_FLUORESCENT = 1
		}

		public enum LucamDemosaicMethod
		{
			DEMOSAIC_HIGHER_QUALITY = 1
		}

		public enum LucamShutterType
		{
			SHUTTER_GLOBAL = 0
		}

		public enum LucamExternalInterface
		{
			EXTERNALINTERFACE_USB2 = 1,
			EXTERNALINTERFACE_GIGE = 2
		}

		public struct LucamVersion
		{
			public uint CameraId;
			public uint SerialNumber;
		}

		public struct LucamFrameFormat
		{
			public int X;
			public int Y;
			public int Width;
			public int Height;
			public LucamPixelFormat PixelFormat;
			public short SubSampleX;
			public short SubSampleY;
			public short BinningX;
			public short BinningY;
			public LucamFrameFormatFlag FlagsX;
			public LucamFrameFormatFlag FlagsY;
		}

		public struct LucamSnapshot
		{
			public float Exposure;
			public float ExposureDelay;
			public LucamFrameFormat Format;
			public float Gain;
			public float GainRed;
			public float GainBlue;
			public float GainGrn1;
			public float GainGrn2;
			public LucamShutterType ShutterType;
			public float StrobeDelay;
			public int StrobeFlags;
			public float Timeout;
			public bool UseHwTrigger;
		}

		public struct LucamConversion
		{
			public LucamCorrectionMatrix CorrectionMatrix;
			public LucamDemosaicMethod DemosaicMethod;
		}

		static bool Try(Action action)
		{
			try
			{
				action();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public static int LucamNumCameras()
		{
			return Camera.Attached.Length;
		}

		public static bool LucamSelectExternInterface(LucamExternalInterface externalInterface)
		{
			Camera.Attached = externalInterface == LucamExternalInterface.EXTERNALINTERFACE_GIGE ? Camera.GigE : Camera.Usb2;
			return true;
		}

		/// <summary>
		/// Fails, keeping the old format, while the camera streams or when the format does not fit.
		/// </summary>
		public static bool LucamSetFormat(IntPtr hcam, ref LucamFrameFormat format, float frameRate)
		{
			LucamFrameFormat wanted = format;
			return Try(delegate
			{
				Camera cam = api.Find(hcam);
				if(cam.Stream != null || !(frameRate > 0))
				{
					throw new InvalidOperationException();
				}
				cam.Check(wanted);
				cam.Format = wanted;
				cam.FrameRate = frameRate;
			});
		}

		public static bool LucamTakeVideo(IntPtr hcam, int count, byte[] buffer)
		{
			return Try(delegate
			{
				Camera cam = api.Find(hcam);
				for(int n = 0; n < count; n++)
				{
					cam.Grab(cam.Format, cam.Properties[LucamProperty.EXPOSURE], cam.Properties[LucamProperty.GAIN], cam.SiteGains(), buffer, n * Camera.Bytes(cam.Format));
				}
			});
		}

		public static bool LucamTakeSnapshot(IntPtr hcam, ref LucamSnapshot snapshot, byte[] buffer)
		{
			LucamSnapshot snap = snapshot;
			return Try(delegate
			{
				Camera cam = api.Find(hcam);
				cam.Check(snap.Format);
				cam.Grab(snap.Format, snap.Exposure, snap.Gain, new float[] { snap.GainRed, snap.GainGrn1, snap.GainGrn2, snap.GainBlue }, buffer, 0);
			});
		}

		/// <summary>
		/// Measures the channels in a region of the current frame (sensor coordinates) and balances
		/// them in later conversions.
		/// </summary>
		public static bool LucamDigitalWhiteBalance(IntPtr hcam, int x, int y, int width, int height)
		{
			return Try(delegate
			{
				Camera cam = api.Find(hcam);
				LucamFrameFormat region = cam.Format;
				if(x < region.X || y < region.Y || x + width > region.X + region.Width || y + height > region.Y + region.Height)
				{
					throw new ArgumentOutOfRangeException();
				}
				region.X = x;
				region.Y = y;
				region.Width = width;
				region.Height = height;
				cam.Check(region);
				float[] means = cam.Means(region);
				cam.DigitalRed = means[1] / Math.Max(means[2], 1f);
				cam.DigitalBlue = means[1] / Math.Max(means[0], 1f);
			});
		}

		public static bool LucamConvertFrameToRgb24(IntPtr hcam, byte[] dest, byte[] src, int width, int height, LucamPixelFormat pixelFormat, ref LucamConversion conversion)
		{
			return Try(delegate { api.Find(hcam).ToRgb(dest, false, src, pixelFormat == LucamPixelFormat.PIXELFORMAT_16, width, height); });
		}

		public static bool LucamConvertFrameToRgb48(IntPtr hcam, byte[] dest, byte[] src, int width, int height, LucamPixelFormat pixelFormat, ref LucamConversion conversion)
		{
			return Try(delegate { api.Find(hcam).ToRgb(dest, true, src, pixelFormat == LucamPixelFormat.PIXELFORMAT_16, width, height); });
		}

		/// <summary>
		/// Writes the file named, its kind from its extension: .bmp for 8-bit grey or 24-bit colour,
		/// .tif/.tiff for any of the four pixel formats.
		/// </summary>
		public static bool LucamSaveImageEx(IntPtr hcam, int width, int height, LucamPixelFormat pixelFormat, byte[] data, string file)
		{
			return Try(delegate
			{
				string kind = Path.GetExtension(file).ToLowerInvariant();
				bool colour = pixelFormat == LucamPixelFormat.PIXELFORMAT_RGB24 || pixelFormat == LucamPixelFormat.PIXELFORMAT_RGB48;
				bool wide = pixelFormat == LucamPixelFormat.PIXELFORMAT_16 || pixelFormat == LucamPixelFormat.PIXELFORMAT_RGB48;
				if(kind == ".bmp" && !wide)
				{
					using(Bitmap bitmap = Camera.ToBitmap(width, height, colour, data))
					{
						bitmap.Save(file, ImageFormat.Bmp);
					}
				}
				else if(kind == ".tif" || kind == ".tiff")
				{
					Camera.WriteTiff(file, width, height, colour, wide, data);
				}
				else
				{
					throw new ArgumentException("Unsupported image file", "file");
				}
			});
		}
	}

	/// <summary>
	/// Calls of the camera library that return their result and throw on failure.
	/// </summary>
	public static class api
	{
		internal static Camera Find(IntPtr hcam)
		{
			foreach(Camera cam in Camera.Usb2.Concat(Camera.GigE))
			{
				if(hcam != IntPtr.Zero && cam.Handle == hcam)
				{
					return cam;
				}
			}
			throw new ArgumentException("No open camera has this handle", "hcam");
		}

		public static dll.LucamVersion[] EnumCameras()
		{
			dll.LucamVersion[] list = new dll.LucamVersion[Camera.Attached.Length];
			for(int i = 0; i < list.Length; i++)
			{
				list[i] = Camera.Attached[i].Version;
			}
			return list;
		}

		/// <summary>
		/// Opens camera number (from 1) of the selected interface, in its power-on state.
		/// </summary>
		public static IntPtr CameraOpen(int number)
		{
			Camera cam = Camera.Attached[number - 1];
			cam.Reset();
			cam.Handle = new IntPtr(++Camera.LastHandle);
			return cam.Handle;
		}

		public static void CameraClose(IntPtr hcam)
		{
			Camera cam = Find(hcam);
			StopStreaming(hcam);
			cam.Handle = IntPtr.Zero;
		}

		public static dll.LucamVersion GetVersion(IntPtr hcam)
		{
			return Find(hcam).Version;
		}

		public static dll.LucamFrameFormat GetFormat(IntPtr hcam)
		{
			return Find(hcam).Format;
		}

		public static float GetFrameRate(IntPtr hcam)
		{
			return Find(hcam).FrameRate;
		}

		public static bool IsFormatLittleEndian(IntPtr hcam)
		{
			Find(hcam);
			// Grab writes 16-bit samples low byte first.
			return true;
		}

		public static float GetProperty(IntPtr hcam, dll.LucamProperty property)
		{
			return Find(hcam).Properties[property];
		}

		public static void SetProperty(IntPtr hcam, dll.LucamProperty property, float value)
		{
			Camera cam = Find(hcam);
			float maximum;
			if(!cam.Properties.ContainsKey(property) || !Camera.Maximum.TryGetValue(property, out maximum) || !(value > 0) || value > maximum)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			cam.Properties[property] = value;
		}

		/// <summary>
		/// Moves the exposure so that the mean of a frame (on the 8-bit scale) comes toward target.
		/// </summary>
		public static void OneShotAutoExposure(IntPtr hcam, double target)
		{
			Camera cam = Find(hcam);
			cam.Move(dll.LucamProperty.EXPOSURE, (float)target / Math.Max(cam.Means(cam.Format)[3], 1f));
		}

		/// <summary>
		/// Moves the red and blue gains so that those channels' means meet green's.
		/// </summary>
		public static void OneShotAutoWhiteBalance(IntPtr hcam)
		{
			Camera cam = Find(hcam);
			float[] means = cam.Means(cam.Format);
			cam.Move(dll.LucamProperty.GAIN_RED, means[1] / Math.Max(means[2], 1f));
			cam.Move(dll.LucamProperty.GAIN_BLUE, means[1] / Math.Max(means[0], 1f));
		}

		/// <summary>
		/// Starts the video stream and, as the driver's display does, paints its frames into the
		/// window until StopStreaming.
		/// </summary>
		public static void StartStreaming(IntPtr hcam, IntPtr window)
		{
			Camera cam = Find(hcam);
			Control target = Control.FromHandle(window);
			if(cam.Stream != null || target == null)
			{
				throw new InvalidOperationException();
			}
			cam.Stream = new Timer();
			cam.Stream.Interval = Math.Max(1, (int)(1000 / cam.FrameRate));
			cam.Stream.Tick += delegate { cam.Paint(target); };
			cam.Stream.Start();
		}

		public static void StopStreaming(IntPtr hcam)
		{
			Camera cam = Find(hcam);
			if(cam.Stream != null)
			{
				cam.Stream.Dispose();
				cam.Stream = null;
			}
		}
	}

	/// <summary>
	/// One simulated camera: its sensor, and the state that an open handle works on.
	/// </summary>
	class Camera
	{
		internal static readonly Camera[] Usb2 = { new Camera(0x3A1, 20117, 800, 600, true, 1, 2, 4), new Camera(0x3A2, 20342, 640, 480, false, 1, 2, 4, 8) };
		internal static readonly Camera[] GigE = { new Camera(0x5C4, 41006, 1024, 768, false, 1, 2, 4) };
		internal static Camera[] Attached = Usb2;
		internal static int LastHandle = 0;
		internal static readonly Dictionary<dll.LucamProperty, float> Maximum = new Dictionary<dll.LucamProperty, float>
		{
			{ dll.LucamProperty.EXPOSURE, 5000f },
			{ dll.LucamProperty.GAIN, 16f },
			{ dll.LucamProperty.GAIN_RED, 8f },
			{ dll.LucamProperty.GAIN_BLUE, 8f },
			{ dll.LucamProperty.GAIN_GREEN1, 8f },
			{ dll.LucamProperty.GAIN_GREEN2, 8f }
		};
		// Bitmap channel (0 blue, 1 green, 2 red) of the Bayer sites R, G1, G2, B.
		static readonly int[] SiteChannel = { 2, 1, 1, 0 };

		internal dll.LucamVersion Version;
		readonly int sensorWidth;
		readonly int sensorHeight;
		readonly bool color;
		readonly short[] subSamplings;
		internal IntPtr Handle = IntPtr.Zero;
		internal dll.LucamFrameFormat Format;
		internal float FrameRate;
		internal Dictionary<dll.LucamProperty, float> Properties;
		internal float DigitalRed;
		internal float DigitalBlue;
		internal Timer Stream;
		int frameCount;

		Camera(uint id, uint serial, int width, int height, bool color, params short[] subSamplings)
		{
			Version.CameraId = id;
			Version.SerialNumber = serial;
			sensorWidth = width;
			sensorHeight = height;
			this.color = color;
			this.subSamplings = subSamplings;
		}

		internal void Reset()
		{
			Format = new dll.LucamFrameFormat();
			Format.Width = sensorWidth;
			Format.Height = sensorHeight;
			Format.SubSampleX = 1;
			Format.SubSampleY = 1;
			Format.BinningX = 1;
			Format.BinningY = 1;
			Format.PixelFormat = dll.LucamPixelFormat.PIXELFORMAT_8;
			FrameRate = 15f;
			Properties = new Dictionary<dll.LucamProperty, float>();
			Properties[dll.LucamProperty.EXPOSURE] = 10f;
			Properties[dll.LucamProperty.GAIN] = 1f;
			Properties[dll.LucamProperty.COLOR_FORMAT] = (float)(color ? dll.LucamColorFormat.FORMAT_BAYER_RGGB : dll.LucamColorFormat.FORMAT_MONO);
			if(color)
			{
				Properties[dll.LucamProperty.GAIN_RED] = 1f;
				Properties[dll.LucamProperty.GAIN_BLUE] = 1f;
				Properties[dll.LucamProperty.GAIN_GREEN1] = 1f;
				Properties[dll.LucamProperty.GAIN_GREEN2] = 1f;
			}
			DigitalRed = 1f;
			DigitalBlue = 1f;
		}

		internal static int Bytes(dll.LucamFrameFormat f)
		{
			return (f.Width / f.SubSampleX) * (f.Height / f.SubSampleY) * (f.PixelFormat == dll.LucamPixelFormat.PIXELFORMAT_16 ? 2 : 1);
		}

		internal void Check(dll.LucamFrameFormat f)
		{
			if(f.X < 0 || f.Y < 0 || f.X + f.Width > sensorWidth || f.Y + f.Height > sensorHeight
				|| Array.IndexOf(subSamplings, f.SubSampleX) < 0 || Array.IndexOf(subSamplings, f.SubSampleY) < 0
				|| f.Width < f.SubSampleX || f.Height < f.SubSampleY
				|| (f.PixelFormat != dll.LucamPixelFormat.PIXELFORMAT_8 && f.PixelFormat != dll.LucamPixelFormat.PIXELFORMAT_16))
			{
				throw new ArgumentException("The camera does not support this format");
			}
		}

		internal float[] SiteGains()
		{
			if(!color)
			{
				return new float[] { 1f, 1f, 1f, 1f };
			}
			return new float[] { Properties[dll.LucamProperty.GAIN_RED], Properties[dll.LucamProperty.GAIN_GREEN1], Properties[dll.LucamProperty.GAIN_GREEN2], Properties[dll.LucamProperty.GAIN_BLUE] };
		}

		internal void Move(dll.LucamProperty property, float factor)
		{
			Properties[property] = Math.Min(Maximum[property], Math.Max(0.01f, Properties[property] * factor));
		}

		/// <summary>
		/// Reflectance of the scene at a sensor point for a Bayer site (-1: mono): eight colour bars
		/// across the sensor, brighter toward the bottom, under a warm light.
		/// </summary>
		float Scene(int x, int y, int site)
		{
			int bar = (x * 8 / sensorWidth) % 8;
			float level = 0.25f + 0.75f * y / sensorHeight;
			float red = (bar & 4) != 0 ? 0.9f : 0.2f;
			float green = ((bar & 2) != 0 ? 0.9f : 0.2f) * 0.85f;
			float blue = ((bar & 1) != 0 ? 0.9f : 0.2f) * 0.6f;
			if(site < 0)
			{
				return level * (red + green + blue) / 3;
			}
			return level * (site == 0 ? red : site == 3 ? blue : green);
		}

		/// <summary>
		/// Writes one frame of format f into buffer at offset; the scene moves on with every frame.
		/// </summary>
		internal void Grab(dll.LucamFrameFormat f, float exposure, float gain, float[] siteGains, byte[] buffer, int offset)
		{
			if(buffer.Length - offset < Bytes(f))
			{
				throw new ArgumentException("The buffer is too small", "buffer");
			}
			int width = f.Width / f.SubSampleX;
			int height = f.Height / f.SubSampleY;
			bool wide = f.PixelFormat == dll.LucamPixelFormat.PIXELFORMAT_16;
			float binned = (f.FlagsX == dll.LucamFrameFormatFlag.FORMATFLAG_BINNING ? f.SubSampleX : 1) * (f.FlagsY == dll.LucamFrameFormatFlag.FORMATFLAG_BINNING ? f.SubSampleY : 1);
			int shift = 8 * frameCount++;
			for(int j = 0; j < height; j++)
			{
				for(int i = 0; i < width; i++)
				{
					int site = color ? (j % 2) * 2 + i % 2 : -1;
					float value = Scene(f.X + i * f.SubSampleX + shift, f.Y + j * f.SubSampleY, site) * exposure * gain * binned * (site < 0 ? 1f : siteGains[site]) * 12f;
					Put(buffer, ref offset, value, wide);
				}
			}
		}

		/// <summary>
		/// Means of the blue, green and red sites and of all pixels, on the 8-bit scale, of a frame
		/// grabbed in format f.
		/// </summary>
		internal float[] Means(dll.LucamFrameFormat f)
		{
			byte[] frame = new byte[Bytes(f)];
			Grab(f, Properties[dll.LucamProperty.EXPOSURE], Properties[dll.LucamProperty.GAIN], SiteGains(), frame, 0);
			int width = f.Width / f.SubSampleX;
			bool wide = f.PixelFormat == dll.LucamPixelFormat.PIXELFORMAT_16;
			float[] sum = new float[4];
			int[] count = new int[4];
			for(int n = 0; n < frame.Length / (wide ? 2 : 1); n++)
			{
				float value = Sample(frame, wide, n);
				int channel = color ? SiteChannel[((n / width) % 2) * 2 + (n % width) % 2] : -1;
				for(int c = 0; c < 3; c++)
				{
					if(channel < 0 || channel == c)
					{
						sum[c] += value;
						count[c]++;
					}
				}
				sum[3] += value;
				count[3]++;
			}
			for(int c = 0; c < 4; c++)
			{
				sum[c] /= Math.Max(count[c], 1);
			}
			return sum;
		}

		static float Sample(byte[] frame, bool wide, int n)
		{
			return wide ? (frame[2 * n] | frame[2 * n + 1] << 8) / 257f : frame[n];
		}

		static void Put(byte[] buffer, ref int offset, float value, bool wide)
		{
			if(wide)
			{
				int code = (int)Math.Min(65535f, value * 257f);
				buffer[offset++] = (byte)code;
				buffer[offset++] = (byte)(code >> 8);
			}
			else
			{
				buffer[offset++] = (byte)Math.Min(255f, value);
			}
		}

		/// <summary>
		/// Converts a frame into blue, green, red pixels (a 24-bit bitmap's layout; 48: 16-bit
		/// samples): a bilinear demosaic of a colour frame with the digital white balance, grey for
		/// a mono one.
		/// </summary>
		internal void ToRgb(byte[] dest, bool destWide, byte[] src, bool srcWide, int width, int height)
		{
			if(src.Length < width * height * (srcWide ? 2 : 1) || dest.Length < width * height * (destWide ? 6 : 3))
			{
				throw new ArgumentException("A buffer is too small");
			}
			float[] gains = { DigitalBlue, 1f, DigitalRed };
			float[] sum = new float[3];
			int[] count = new int[3];
			int offset = 0;
			for(int y = 0; y < height; y++)
			{
				for(int x = 0; x < width; x++)
				{
					for(int c = 0; c < 3; c++)
					{
						sum[c] = 0;
						count[c] = 0;
					}
					for(int ny = Math.Max(0, y - 1); ny <= Math.Min(height - 1, y + 1); ny++)
					{
						for(int nx = Math.Max(0, x - 1); nx <= Math.Min(width - 1, x + 1); nx++)
						{
							int c = SiteChannel[(ny % 2) * 2 + nx % 2];
							sum[c] += Sample(src, srcWide, ny * width + nx);
							count[c]++;
						}
					}
					for(int c = 0; c < 3; c++)
					{
						Put(dest, ref offset, color ? sum[c] / count[c] * gains[c] : Sample(src, srcWide, y * width + x), destWide);
					}
				}
			}
		}

		/// <summary>
		/// The live display: the next frame, converted, drawn at full size into the window.
		/// </summary>
		internal void Paint(Control target)
		{
			int width = Format.Width / Format.SubSampleX;
			int height = Format.Height / Format.SubSampleY;
			byte[] frame = new byte[Bytes(Format)];
			byte[] rgb = new byte[width * height * 3];
			Grab(Format, Properties[dll.LucamProperty.EXPOSURE], Properties[dll.LucamProperty.GAIN], SiteGains(), frame, 0);
			ToRgb(rgb, false, frame, Format.PixelFormat == dll.LucamPixelFormat.PIXELFORMAT_16, width, height);
			using(Bitmap bitmap = ToBitmap(width, height, true, rgb))
			using(Graphics graphics = target.CreateGraphics())
			{
				graphics.DrawImage(bitmap, 0, 0, width, height);
			}
		}

		/// <summary>
		/// A 24-bit colour or 8-bit grey bitmap of the pixels in data.
		/// </summary>
		internal static Bitmap ToBitmap(int width, int height, bool colour, byte[] data)
		{
			Bitmap bitmap = new Bitmap(width, height, colour ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed);
			if(!colour)
			{
				ColorPalette palette = bitmap.Palette;
				for(int i = 0; i < 256; i++)
				{
					palette.Entries[i] = Color.FromArgb(i, i, i);
				}
				bitmap.Palette = palette;
			}
			int row = width * (colour ? 3 : 1);
			BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
			for(int y = 0; y < height; y++)
			{
				Marshal.Copy(data, y * row, new IntPtr(bits.Scan0.ToInt64() + y * bits.Stride), row);
			}
			bitmap.UnlockBits(bits);
			return bitmap;
		}

		/// <summary>
		/// Writes a grey or RGB TIFF of 8 or 16 bits a sample; data holds blue, green, red pixels.
		/// </summary>
		internal static void WriteTiff(string file, int width, int height, bool colour, bool wide, byte[] data)
		{
			int samples = colour ? 3 : 1;
			int sampleBytes = wide ? 2 : 1;
			int row = width * samples * sampleBytes;
			using(Tiff tiff = Tiff.Open(file, "w"))
			{
				tiff.SetField(TiffTag.IMAGEWIDTH, width);
				tiff.SetField(TiffTag.IMAGELENGTH, height);
				tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
				tiff.SetField(TiffTag.BITSPERSAMPLE, 8 * sampleBytes);
				tiff.SetField(TiffTag.PHOTOMETRIC, colour ? Photometric.RGB : Photometric.MINISBLACK);
				tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
				tiff.SetField(TiffTag.ROWSPERSTRIP, height);
				byte[] line = new byte[row];
				for(int y = 0; y < height; y++)
				{
					Buffer.BlockCopy(data, y * row, line, 0, row);
					for(int p = 0; colour && p < row; p += 3 * sampleBytes)
					{
						for(int b = 0; b < sampleBytes; b++)
						{
							line[p + b] = data[y * row + p + 2 * sampleBytes + b];
							line[p + 2 * sampleBytes + b] = data[y * row + p + b];
						}
					}
					tiff.WriteScanline(line, y);
				}
			}
		}
	}
}
