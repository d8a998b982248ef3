// Stand-in for OpenNETCF.WindowsCE.Notification.Led, a device library that no registry serves.
// There is no LED here: each change of state is written to standard output instead.
using System;

namespace OpenNETCF.WindowsCE.Notification
{
    public class Led
    {
        public enum LedState
        {
            Off,
            On
        }

        public void SetLedStatus(int led, LedState newState)
        {
            Console.WriteLine("LED {0} {1}", led, newState);
        }
    }
}
