/*
 * Lets a COM caller open a webcam capture dialog and get back the id it produces. The public
 * method wraps the private overload in a try/catch: an exception is passed to SetError and gives
 * false. Otherwise it returns true and reports a dismissed dialog through Cancelled.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.InteropServices;

using System.Drawing.Imaging;

using System.Windows.Forms;

using GarveVik.Forms;

using Alvimex;

namespace GarveVik.Operations.Common
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	class CCommon : COperation, ICommon
	{
		internal CCommon(COperator Operator) : base(Operator)
		{
		}

		private bool ShowWebCamDialog(int RefreshPeriod, int ImageWidth, int ImageHeight, int ImageQuality, string ImageSavePath, string ConnectionString, string QueryString, ref int Id)
		{
			using (var dialog = new CWebCam(Operator, RefreshPeriod, ImageWidth, ImageHeight, ImageQuality, ImageSavePath, ConnectionString, QueryString))
			{
				// Only an OK result counts as success; Id is left unchanged on any other result.
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;

				Id = dialog.ResultId;
				return true;
			}
		}

		private ImageCodecInfo GetEncoder(ImageFormat Format)
		{
			var Encoders = ImageCodecInfo.GetImageDecoders();
			// Matches on the format's Guid and yields null when no codec has it.
			return Encoders.FirstOrDefault(Codec => Codec.FormatID == Format.Guid);
		}

		#region ICommon Members

		public bool ShowWebCamDialog(int RefreshPeriod, int ImageWidth, int ImageHeight, int ImageQuality, string ImageSavePath, string ConnectionString, string QueryString, ref int Id, ref bool Cancelled)
		{
			try
			{
				// A true return means the call finished without an exception, not that the user
				// confirmed; for example, closing the dialog gives true with Cancelled set to
				// true.
				Cancelled = !ShowWebCamDialog(RefreshPeriod, ImageWidth, ImageHeight, ImageQuality, ImageSavePath, ConnectionString, QueryString, ref Id);
				return true;
			}
			catch (Exception exception)
			{
				SetError(exception);
				return false;
			}
		}

		#endregion
	}
}
