/*
 * Declares the dual COM callback interface, bound by its fixed GUID, for update notices, heartbeat
 * interval and disconnect.
 */
using System;
using System.Runtime.InteropServices;
namespace Excel
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("A43788C1-D91B-11D3-8F39-00C04F3651B8")]
	public interface IRTDUpdateEvent
	{
		[DispId(10)]
		void UpdateNotify();
		
        [DispId(11)]
        int HeartbeatInterval { set; get; }
		
        [DispId(12)]
		void Disconnect();
	}
}
