/*
 * Keeps a per-room history of check-ins, wake-ups and lock states in one GenericList whose Path
 * names FidelioHistoryRoomCheckIn.xml in the startup folder. Load and Save hand that list to its
 * Deserialize and Serialize. Add routes each event through RoomManagement to the add, delete and
 * lookup helpers, all of which work on the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace PMSLinkLibrary
{
    public class FidelioRoomManager
    {
        private GenericList<HistoryRoom> _lstHistoryRoomCheckIn;
        public FidelioRoomManager()
        {
            _lstHistoryRoomCheckIn = new GenericList<HistoryRoom>();
            _lstHistoryRoomCheckIn.Path = Application.StartupPath + @"\FidelioHistoryRoomCheckIn.xml";
        }
        public bool Load()
        {
            return _lstHistoryRoomCheckIn.Deserialize();
        }
        public bool Save()
        {
            return _lstHistoryRoomCheckIn.Serialize();
        }
        /// <summary>
        /// Aggiunge un elemento alla lista, in caso di evento check in se la camera è già checkinizzata ritorna false, true altrimenti
        /// </summary>
        /// <param name="RoomOperation">Operazione sulla camera</param>
        /// <param name="bSerialize">Se true salva la lista su file</param>
        /// <returns></returns>
        public bool Add(HistoryRoom RoomOperation, bool bSerialize)
        {
            // When RoomManagement refuses the event, nothing is saved. When it accepts the event
            // and bSerialize is true, the result is Save's, so false can also mean the list
            // changed in memory but could not be written.
            if (!RoomManagement(RoomOperation))
            {
                return false;
            }
            else
            {
                if (bSerialize)
                    return (Save());
                else
                {
                    return true;
                }
            }
            
        }
        /// <summary>
        /// OldRoomOperation is a probe holding the room number plus whatever fields each case sets,
        /// used to find the entry to remove.
        /// </summary>
        protected bool RoomManagement(HistoryRoom newRoomOperation)
        {
            HistoryRoom OldRoomOperation = new HistoryRoom();
            OldRoomOperation.RoomNumber = newRoomOperation.RoomNumber;
            switch (newRoomOperation.Operation)
            {
                case enHistoryRoomOperation.CheckIn:
                    int index;
                    // A second check-in for a room that already has a CheckIn entry is refused and
                    // leaves the list unchanged.
                    if (FindRoomOperationIndex(newRoomOperation, out index))
                        return false;
                    else
                        return AddOperation(newRoomOperation);

                case enHistoryRoomOperation.WakeUp_Insert:
                    return AddOperation(newRoomOperation);

                case enHistoryRoomOperation.CheckOut:
                    // Removes every entry of the room, wake-ups and lock states included, and
                    // reports success even if the room had none.
                    return DeleteRoom(newRoomOperation.RoomNumber);
                case enHistoryRoomOperation.Lock:
                case enHistoryRoomOperation.Unlock:
                    // At most one Unlock and one Lock entry are removed, the first found of each,
                    // before the new one is added, so a room normally keeps only its latest lock
                    // state.
                    OldRoomOperation.Operation = enHistoryRoomOperation.Unlock;
                    DeleteOperation(OldRoomOperation);
                    OldRoomOperation.Operation = enHistoryRoomOperation.Lock;
                    DeleteOperation(OldRoomOperation);
                    return AddOperation(newRoomOperation);

                case enHistoryRoomOperation.WakeUp_Remove:
                    OldRoomOperation.Operation = enHistoryRoomOperation.WakeUp_Insert;
                    // Only the date part of Date and the hour and minute of Time are compared, so
                    // this removes a stored wake-up for the same day and minute. If there is no
                    // match, it returns false.
                    OldRoomOperation.Date = newRoomOperation.Date;
                    OldRoomOperation.Time = newRoomOperation.Time;
                    return DeleteOperation(OldRoomOperation);

                case enHistoryRoomOperation.GuestChange:
                    OldRoomOperation.Operation = enHistoryRoomOperation.CheckIn;
                    DeleteOperation(OldRoomOperation);
                    // The caller's object is changed to CheckIn and stored as is, so it replaces
                    // the room's first CheckIn entry; if there was none, it is simply added.
                    newRoomOperation.Operation = enHistoryRoomOperation.CheckIn;
                    return AddOperation(newRoomOperation);

            }
            // Any operation without a case above is refused and the list is unchanged.
            return false;
        }
        protected bool DeleteRoom(string RoomNumber)
        {
            // PredicateRemoveRoom reads the room number from this static field, so it must be set
            // right before RemoveAll.
            RoomNumberToDelete = RoomNumber;
            _lstHistoryRoomCheckIn.List.RemoveAll(PredicateRemoveRoom);
            return true;
        }
        private static string RoomNumberToDelete = string.Empty;
        private static bool PredicateRemoveRoom(HistoryRoom HistoryRoom)
        {
            if (RoomNumberToDelete == HistoryRoom.RoomNumber)
            {
                return true;
            }
            return false;
        }
        protected bool DeleteOperation(HistoryRoom RoomOperation)
        {
            string RoomNumber = RoomOperation.RoomNumber;
            int index;
            // Only the first matching entry is removed, so duplicates need one call each.
            if (FindRoomOperationIndex(RoomOperation, out index))
            {
                _lstHistoryRoomCheckIn.List.RemoveAt(index);
                return true;
            }
            else
                return false;
        }
        protected bool AddOperation(HistoryRoom RoomOperation)
        {
            _lstHistoryRoomCheckIn.List.Add(RoomOperation);
            return true;
        }


        /// <summary>
        /// Returns the first entry with the same room and operation. For WakeUp_Insert it also
        /// needs the same day and minute, so 07:30 matches 07:30:59 but not 07:31. With no match it
        /// returns false and index equals the list count.
        /// </summary>
        protected bool FindRoomOperationIndex(HistoryRoom RoomToFind, out int index)
        {
            HistoryRoom CurrentRoom = new HistoryRoom();
            index = 0;
            while (index < _lstHistoryRoomCheckIn.List.Count)
            {
                CurrentRoom = _lstHistoryRoomCheckIn.List[index];
                if (RoomToFind.RoomNumber == CurrentRoom.RoomNumber) // trovo la mia stanza
                {
                    if (RoomToFind.Operation == CurrentRoom.Operation)// stessa operazione
                    {
                        switch (RoomToFind.Operation)
                        {
                            case enHistoryRoomOperation.CheckIn:
                                return (true);

                            case enHistoryRoomOperation.CheckOut:
                            case enHistoryRoomOperation.WakeUp_Remove:
                                return (true);

                            case enHistoryRoomOperation.Lock:
                            case enHistoryRoomOperation.Unlock:
                                return (true);

                            case enHistoryRoomOperation.WakeUp_Insert:
                                if ((RoomToFind.Date.Year == CurrentRoom.Date.Year) && (RoomToFind.Date.Month == CurrentRoom.Date.Month) && (RoomToFind.Date.Day == CurrentRoom.Date.Day) && (RoomToFind.Time.Hour == CurrentRoom.Time.Hour) && (RoomToFind.Time.Minute == CurrentRoom.Time.Minute))
                                {
                                    return (true);
                                }
                                break;



                        }
                    }

                }
                index++;
            }
            return false;

        }
        /// <summary>
        /// Returns a new list holding the same HistoryRoom objects in stored order, so editing an
        /// item also changes the history. Its Path is not set.
        /// </summary>
        public GenericList<HistoryRoom> GetRoomHistory(string RoomToSeach)
        {
            GenericList<HistoryRoom> returnList = new GenericList<HistoryRoom>();
            HistoryRoom CurrentRoom = new HistoryRoom();
            for (int index = 0; index < _lstHistoryRoomCheckIn.List.Count; index++)
            {
                CurrentRoom = _lstHistoryRoomCheckIn.List[index];
                if (RoomToSeach == CurrentRoom.RoomNumber)
                {
                    returnList.List.Add(CurrentRoom);
                }
            }
            return returnList;
        }
    }
}
