using System.Diagnostics;

namespace Flexbus
{
    /// <summary>
    /// Elapsed once the given number of milliseconds has passed since it was created, so a
    /// timeout of 0 is elapsed at once.
    /// </summary>
    public class FlexbusTimeout
    {
        protected Stopwatch Watch;
        protected long Milliseconds;

        public FlexbusTimeout(long milliseconds)
        {
            Milliseconds = milliseconds;
            Watch = Stopwatch.StartNew();
        }

        public bool HasElapsed
        {
            get { return Watch.ElapsedMilliseconds >= Milliseconds; }
        }
    }
}
