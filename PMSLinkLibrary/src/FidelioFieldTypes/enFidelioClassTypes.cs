namespace PMSLinkLibrary.FidelioFieldTypes
{
    /// <summary>
    /// The following below are different Class Types that can be send or received while communicating
    /// with Fidelio Hotel Software.
    /// </summary>
    public enum enFidelioClassTypes
    {
                       /// <summary>
                       /// Undefined
                       /// </summary>
        UnDefined,
                       /// <summary>
                       ///  LS Link Start
                       /// </summary>
	    LinkStart,
                       ///<summary>
                       /// LE Link End
                       /// </summary>
	    LinkEnd,
                       /// <summary>
                       /// LA Link Alive
                       /// </summary>
	    LinkAlive,
                       /// <summary>
                       /// LC Configuration message sent by the protocol converter
                       /// </summary>
	    LinkConfiguration,
                       /// <summary>
                       /// LD Description of the functions in the protocol converter
                       /// </summary>
	    LinkDescription,
                       /// <summary>
                       /// LR Call charge data
                       /// </summary>
	    LinkRecord,

                       /// <summary >
                       /// DR Database resynchronization request sent by host
                       /// </summary>
	    DatabaseRequestResync,
                       /// <summary>
                       /// DS Database start
                       /// </summary>
	    DatabaseStart,
                       /// <summary>
                       /// DE Database end
                       /// </summary>
	    DatabaseEnd,
                       /// <summary>
                       /// NS Night Audit start
                       /// </summary>
	    NightAuditStart,
                       /// <summary>
                       /// NE Night Audit End
                       /// </summary>
	    NightAuditEnd,
                       /// <summary>
                       /// GI Guest check-in
                       /// </summary>
	    GuestCheckin,
                       /// <summary>
                       /// GO Guest Check-out
                       /// </summary>
	    GuestCheckOut,
                       /// <summary>
                       /// GC Guest data change(room change)
                       /// </summary>
	    GuestDataChangeRoom,
                       /// <summary>
                       /// GN Guest data change (name)
                       /// </summary>
	    GuestDataChangeName,
                       /// <summary>
                       /// RQ Status of room functions
                       /// </summary>
	    RoomEquipmentStatus,
                       /// <summary>
                       /// WA Wake-up request
                       /// </summary>
	    WakeupRequest,
                       /// <summary>
                       /// WS Wake-up response from Fidelio
                       /// </summary>
	    WakeupAnswer,
                       /// <summary>
                       /// WD Clear alarm
                       /// </summary>
	    WakeupClear,
                       /// <summary>
                       /// PS Point-of-Sale, simplified
                       /// </summary>
	    PointofSaleSimple,
                       /// <summary>
                       /// PP Response for Point-of-Sale posting
                       /// </summary>
	    PointofSaleAnswer
    };
}
