using System;
using System.Collections.Generic;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Subscribes to its own MessageService when constructed. Subclasses override OnReceiveMessage
    /// to handle the messages.
    /// </summary>
    public class baseMessageReceiver
    {
        internal MessageService DefaultMessageService = new MessageService();
        public baseMessageReceiver()
        {
            DefaultMessageService.NewEventMessage += new MessageDelegate(OnReceiveMessage);
        }

        public virtual void OnReceiveMessage(myMessage e)
        {
            Console.WriteLine("MessageReceiver received: " + e.Text);
        }

    }
    /*
 # Guest Change/RoomNumber Information - OLD ROOM 
## Actions That Will Trigger This Operation 
 Fidelio will send this sequence of commands when one of the guest 
 in Guest Data for a reservation is assigned a new room number.
 House Use.
 Send Dequence:
1)	Get Room Information on OLD ROOM
2)	WakeUp Cancel On Old Room.
3)	Guest Change/RoomNumber Information for this old room.
4)	House Use Room For new assigned room ( if it is not an husing already. )
 # Insert on Wakeup_del (Macro )
 # Insert on room_del ( frcroom = ‘0’ per togliere HUSING su camera nuova. ) 
 
 */
    public class GuestChangeRoomOperation
    {
        //Insert the old Guest MExdelta instruction 
        public string CheckInGarlaVelCommand;
        //Insert the Term=1 Macro instruction for the old room to set in Old room the Normal state. 
        public System.Collections.Generic.List<GuestChangeRoomWakeup> lstWakeupCommands = new System.Collections.Generic.List<GuestChangeRoomWakeup>();

        //Handle Lock/Unlock Room ( This 2 informaiton are included into the GruestChange and RoomChageMessage so i have witouht any need for a 
        //specific FidelioMessage to issue this commands ) 
        public LockUnlockRoomOperation LockUnlockCommad = new LockUnlockRoomOperation();

        /// <summary>
        /// A wakeup move. The delete command for the old room is sent only while SendDeleteCommand
        /// is true.
        /// </summary>
        public class GuestChangeRoomWakeup
        {
            public string OldGarlaVelCommand = string.Empty;
            public string DeleteOldCommand = string.Empty;
            public string InsertNewCommand = string.Empty;
            public bool SendDeleteCommand = true;
        }

        /// <summary>
        /// IsLockCommand chooses between locking and unlocking; it has both the old and the new
        /// command text.
        /// </summary>
        public class LockUnlockRoomOperation
        {
            public bool IsLockCommand;
            public string OldGarlaVelCommand = string.Empty;
            public string NewGarlaVelCommand = string.Empty;
        }
    }
}
