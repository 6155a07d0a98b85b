/*
 * Stores a horizontal position either as an absolute coordinate or as a fraction of a rectangle's
 * width, and converts between the two against given bounds.
 */
namespace BELRATIA.Printer
{
    using System.Drawing;

    public struct SLocation
    {
        public int AbsoluteLocation;
        public double RelativeLocation;
        public bool IsRelative;

        public SLocation(int NewAbsoluteLocation)
        {
            this.AbsoluteLocation = NewAbsoluteLocation;
            this.RelativeLocation = 0.0;
            this.IsRelative = false;
        }

        public SLocation(double NewRelativeLocation)
        {
            this.AbsoluteLocation = 0;
            this.RelativeLocation = NewRelativeLocation;
            this.IsRelative = true;
        }

        public int GetAbsoluteLocation(Rectangle Bounds)
        {
            if (this.IsRelative == false)
            {
                return this.AbsoluteLocation;
            }

            // Example: 0.25 in bounds with Left 100 and Width 400 gives 100 + 100 = 200; the cast
            // drops any fractional part.
            return Bounds.Left + (int)(this.RelativeLocation * Bounds.Width);
        }

        public double GetRelativeLocation(Rectangle Bounds)
        {
            if (this.IsRelative == false)
            {
                // Example: 300 in the same bounds gives (300 - 100) / 400 = 0.5.
                return (double)(this.AbsoluteLocation - Bounds.Left) / Bounds.Width;
            }

            return this.RelativeLocation;
        }
    }
}
