/*
 * Drives a FlexbusMaster from a background thread that calls ProcessQueue and then ProcessReceive
 * about every 10 ms until stopped. Stop waits at most one second for the loop to end. Start can be
 * called only once, because a Thread cannot be restarted.
 */
using System.Threading;

namespace Flexbus
{
    public class FlexbusMasterProcessThread
    {
        protected Thread PThread = null;
        protected FlexbusMaster Master = null;

        protected bool StopFlag = false;

        public FlexbusMasterProcessThread(FlexbusMaster mstr)
        {
            Master = mstr;
            PThread = new Thread(Process);
            PThread.IsBackground = true;
        }

        public void Start()
        {
            this.StopFlag = false;
            PThread.Start();
        }

        public void Stop()
        {
            this.StopFlag = true;
            PThread.Join(1000);
        }

        protected void Process()
        {
            while (!StopFlag)
            {
                Master.ProcessQueue();      // Send command from queue
                Master.ProcessReceive();    // Process Responses
                Thread.Sleep(10);
            }
        }
    }
}
