// Stands in for the webcam library WebCam_Capture (a capture device, which these machines do not
// have). Instead of reading a camera it draws each frame itself: a test picture showing the frame
// number and the time it was taken. Only the members GarveVik's Forms/CWebCam.cs calls are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebCam_Capture
{
	/// <summary>
	/// Carries one captured frame.
	/// </summary>
	public class WebcamEventArgs : EventArgs
	{
		public Image WebCamImage { get; set; }
	}

	/// <summary>
	/// Raises ImageCaptured every TimeToCapture_milliseconds between Start and Stop. The frames
	/// come from a Windows Forms timer, so the event runs on the thread that called Start (the UI
	/// thread).
	/// </summary>
	public class WebCamCapture : Component
	{
		public delegate void WebCamEventHandler(object Source, WebcamEventArgs EventArgument);

		public event WebCamEventHandler ImageCaptured;

		private Timer CaptureTimer;

		public ulong FrameNumber { get; set; }
		public int TimeToCapture_milliseconds { get; set; } = 100;
		private const int CaptureWidth = 640, CaptureHeight = 480;

		public void Start(ulong FrameNumber)
		{
			Stop();

			this.FrameNumber = FrameNumber;

			CaptureTimer = new Timer();
			// A timer interval must be at least 1 ms.
			CaptureTimer.Interval = Math.Max(TimeToCapture_milliseconds, 1);
			CaptureTimer.Tick += (Sender, EventArgument) => Capture();
			CaptureTimer.Start();
		}

		public void Stop()
		{
			if (CaptureTimer == null)
				return;

			CaptureTimer.Stop();
			CaptureTimer.Dispose();
			CaptureTimer = null;
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
				Stop();

			base.Dispose(Disposing);
		}

		private void Capture()
		{
			WebCamEventHandler Handler = ImageCaptured;
			if (Handler == null)
				return;

			Handler(this, new WebcamEventArgs() { WebCamImage = DrawFrame(FrameNumber, DateTime.Now) });

			FrameNumber++;
		}

		/// <summary>
		/// A grey picture with a moving bar, the frame number and the capture time.
		/// </summary>
		private Bitmap DrawFrame(ulong Number, DateTime Time)
		{
			Bitmap Frame = new Bitmap(CaptureWidth, CaptureHeight);

			using (Graphics Graphics = Graphics.FromImage(Frame))
			using (Font Font = new Font(FontFamily.GenericSansSerif, CaptureHeight / 16f, FontStyle.Bold, GraphicsUnit.Pixel))
			{
				Graphics.Clear(Color.DimGray);

				int BarX = (int)(Number * 8 % (ulong)CaptureWidth);
				Graphics.FillRectangle(Brushes.SteelBlue, BarX, 0, CaptureWidth / 10, CaptureHeight);

				Graphics.DrawString("Bild " + Number, Font, Brushes.White, CaptureWidth / 20f, CaptureHeight / 3f);
				Graphics.DrawString(Time.ToString("yyyy-MM-dd HH:mm:ss.fff"), Font, Brushes.White, CaptureWidth / 20f, CaptureHeight / 2f);
			}

			return Frame;
		}
	}
}
