using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Excel;


namespace Excel
{
    /// <summary>
    /// Empty body: a notification sent to this object causes no work.
    /// </summary>
    [ComVisible(true)]
    [Guid("7C32E1F7-003C-46fd-A8DF-1E1650909AF9")]
    [ProgId("MyRTD.UpdateEvent")]
    public class UpdateEvent : IRTDUpdateEvent
    {
        public UpdateEvent() { }

        public void UpdateNotify()
        {
        }

        public int HeartbeatInterval
        {
            // Reads back 1 whatever was assigned, because the setter discards the value.
            get => 1;
            set
            {
                // it does nothing..
            }
        }

        public void Disconnect()
        {
        }
    }
}
