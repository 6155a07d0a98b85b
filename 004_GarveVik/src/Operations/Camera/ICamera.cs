/*
 * COM contract for visit counts on one date, a set of dates or a date range, each at a given
 * resolution, with dates passed as strings. Each call returns an IResult, a cursor moved by
 * Restart and MoveToNext that exposes in, out and total counts and a date span.
 */
using System;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Camera
{
    [ComVisible(true)]
    public interface ICamera
    {
        IResult GetVisitsAtDate(String Date, String Resolution);
        IResult GetVisitsAtDates(String Dates, String Resolution);
        IResult GetVisitsAtDateInterval(String FromDate, String ToDate, String Resolution);

        String Url { get; set; }
        String RequestTemplate { get; set; }
    }

    [ComVisible(true)]
    public interface IResult
    {
        void Restart();
        Boolean MoveToNext();

        int Count { get; }
        int InCount { get; }
        int OutCount { get; }
        String FromDate { get; }
        String ToDate { get; }
    }
}
