/*
 * Keeps its own singleton millisecond clock, started on the first read of Instance. CSystem starts
 * its clock separately, so the two GetTime values differ by the gap between their first accesses.
 */
using System;

namespace BELRATIA.Common
{
    public sealed class CTimer
    {
        private DateTime TimeReference = DateTime.Now;

        private CTimer()
        {

        }

        [Obsolete("Use CSystem.GetTime instead")]
        public long GetTime()
        {
            long Time = DateTime.Now.Ticks - TimeReference.Ticks;
            return Time / 10000;
        }

        public static CTimer Instance
        {
            get
            {
                return CSingleton.Instance;
            }
        }

        private static class CSingleton
        {
            public static readonly CTimer Instance;

            static CSingleton()
            {
                Instance = new CTimer();
            }
        }
    }
}
