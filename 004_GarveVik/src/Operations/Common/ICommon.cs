/*
 * COM contract for a web camera dialog; an Id and a Cancelled flag come back through ref
 * parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Common
{
    [ComVisible(true)]
    public interface ICommon
    {
        Boolean ShowWebCamDialog(int RefreshPeriod, int ImageWidth, int ImageHeight, int ImageQuality, String ImageSavePath, String ConnectionString, String QueryString, ref int Id, ref Boolean Cancelled);
    }
}
