using System.Drawing;

namespace GarveVik.Properties
{
    /// <summary>
    /// The images the forms show on their buttons. The artwork is not part of the sources, so
    /// each image is a blank (transparent) placeholder of the size its button expects, made once.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap _Search;
        private static Bitmap _WebCamCapture;
        private static Bitmap _WebCamOk;
        private static Bitmap _WebCamCancel;

        internal static Bitmap Search { get { return _Search ?? (_Search = new Bitmap(16, 16)); } }
        internal static Bitmap WebCamCapture { get { return _WebCamCapture ?? (_WebCamCapture = new Bitmap(32, 32)); } }
        internal static Bitmap WebCamOk { get { return _WebCamOk ?? (_WebCamOk = new Bitmap(32, 32)); } }
        internal static Bitmap WebCamCancel { get { return _WebCamCancel ?? (_WebCamCancel = new Bitmap(32, 32)); } }
    }
}
