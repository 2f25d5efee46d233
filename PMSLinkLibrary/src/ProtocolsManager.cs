/*
 * Bridges a PMS host link (Fidelio-style, or a generic PMS link when SetAsGenericPMSLink is true),
 * a GarlaVel room-equipment link and a watcher over a call database. Each connection reports
 * through OnReceiveMessage, which handles one message at a time under a lock and dispatches it by
 * code. Data frames are split, reassembled across reads, parsed and converted into commands for
 * the other side, and room operations are written to a history that is replayed when a guest
 * changes room. New call rows are posted to the PMS on a BackgroundWorker; in Fidelio mode each
 * posting waits for its answer before the next row. Wake-up results and GarlaVel commands that
 * cannot be delivered go into XML-backed lists, which one-shot timers resend after the links
 * return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Xml.Serialization;
using System.Timers;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using PMSLinkLibrary;

namespace PMSLinkLibrary
{
	/// <summary>
	/// Tags which answer a synchronous Fidelio send is waiting for. SendToFidelioAndWait stores the
	/// tag in _syncFidelioOperation.Tag, and ManageFidelio_PostingAnswer and
	/// ManageFidelio_WakeupAnswer report success only when the tag matches the record that arrived.
	/// </summary>
	public enum enSyncFidelioInterface
	{
		WakeupAnswer,
		PostingSimple,
		Other
	}
	public class ProtocolsManager : baseMessageReceiver
	{
		//Interno
		const int TIMERSTARTCONNECTION_FIDELIOINTERVAL = 30000; //Tempo di riconnessione con l'host Fidelio in millisecondi
		/// <summary>
		/// All three reconnect intervals are 30000 ms. The constructor divides the Fidelio and
		/// GarlaVel values by 1000, so the reconnect text appended to the logs reads 30 seconds.
		/// </summary>
		const int TIMERSTARTCONNECTION_GARLAVELINTERVAL = 30000; //Tempo di riconnessione con GarlaVel in millisecondi
		const int TIMERSTARTCONNECTION_GENERICPMSLINKINTERVAL = 30000; //Tempo di riconnessione con GenericPMSLink in millisecondi
		/// <summary>
		/// This value is also the 1000 ms pause that the call workers take when a synchronous PMS
		/// operation is pending.
		/// </summary>
		const int TIMERSTARTCONNECTION_WAKEUP_STORED = 1000; //Frequenza di reinvio dei wakeup salvati in millisecondi

		/// <summary>
		/// Preformatted log suffixes appended to the close and error messages. The generic PMS
		/// cases in ReceiveMessage reuse the GarlaVel suffix.
		/// </summary>
		private string _FidelioAutoConnect;
		private string _GarlavelAutoConnect;

		private System.Timers.Timer _timerStartConnectionFidelio = null; //Applicazione non connessa, serve per ritentare la connessione periodicamente, viene fermato non appena la connessione viene stabilita
		/// <summary>
		/// Holds the last parsed Fidelio record, whatever its class. It is null until the first
		/// frame parses, and CreateErrorForFidelio checks for that.
		/// </summary>
		private object _objLastFidelioSend = null;
		private System.Timers.Timer _timerStartConnectionGarlaVel = null; //Applicazione non connessa, serve per ritentare la connessione periodicamente, viene fermato non appena la connessione viene stabilita
		private System.Timers.Timer _timerStartConnectionGenericPMSLink = null; //Applicazione non connessa, serve per ritentare la connessione periodicamente, viene fermato non appena la connessione viene stabilita
		/// <summary>
		/// Call-posting worker. Its DoWork is Send_CallsToFidelio, which hands off to
		/// Send_CallsToOther in generic mode. StringManager_FromBluesWatcherOthers checks IsBusy
		/// before starting it, so only one run is active at a time.
		/// </summary>
		private BackgroundWorker _bwFromDbToFidelio = null;
		private FidelioConnection _fidelioprotocol = new FidelioConnection();
		private GarlaVelConnection _blinkprotocol = new GarlaVelConnection(); //Nuovo protocollo di aggiornamento camere
		private GenericPMSLinkConnection _genericPMLinkConnection = new GenericPMSLinkConnection();
		/// <summary>
		/// A field initializer can only reference static members. _pmsLinkFileLog is static, so it
		/// already exists when this watcher is constructed.
		/// </summary>
		private BluesDatabaseWatcher _dbwatcher = new BluesDatabaseWatcher(_pmsLinkFileLog);
		/// <summary>
		/// Filled by CreateConnectionString_SQL or CreateConnectionString_Access, and copied into
		/// the watcher only in ConnectToBluesDB. It must therefore be set before the PMS link is
		/// confirmed.
		/// </summary>
		private string _ConnectionString = "";

		//Salvataggio comandi per WakeUp fail
		private GenericList<string> _lstWakeUpResult = new GenericList<string>();
		/// <summary>
		/// Written by SendToGarlaVel on the connected branch before the send result is known, so
		/// even a send that returns false updates it. CreateErrorForFidelio reads it to learn which
		/// command an Error reply refers to.
		/// </summary>
		private string _LastGarlaVelSendValString = "";

		//Lista comandi per l'aggiornamento stato camere
		private GenericList<string> _lstGarlaVelCommand = new GenericList<string>();
		//TimerThreadWakeUp
		private System.Timers.Timer _timerSendSaved_WakeUp = null;
		/// <summary>
		/// Wake-up resend worker. Its DoWork is SendSaved_WakeUpToFidelio, which routes to
		/// SendSaved_WakeUpToPMS in generic mode.
		/// </summary>
		private BackgroundWorker _bwSendSaved_WakeUpToFidelio = null;

		//Salvataggio comandi per GarlaVel
		private System.Timers.Timer _timerSendSaved_GarlaVelCommand = null;
		/// <summary>
		/// Replays the persisted GarlaVel command list. It is started only from
		/// timerStartTherad_GarlaVelCommand.
		/// </summary>
		private BackgroundWorker _bwSendSaved_GarlaVelCommand = null;

		//Clear Buffer
		private string _strIncompleteFidelio = string.Empty;
		/// <summary>
		/// Carry-over buffers, one per link, that hold a trailing frame still missing its end byte.
		/// The split methods prepend the buffer to the next read from the same link and then clear
		/// it.
		/// </summary>
		private string _strIncompleteGarlaVel = string.Empty;

		/// <summary>
		/// Every connection message passes through this lock in OnReceiveMessage. ReceiveMessage,
		/// and the parsing state it touches (carry-over buffers, _InitCommunication, last-sent
		/// fields), therefore see one message at a time.
		/// </summary>
		private object _LockReceiveMessage = new object();
		/// <summary>
		/// Becomes true when a LinkAlive record arrives and false on every PMS close. It decides
		/// whether an idle-timeout message is answered with LinkStart or with LinkAlive.
		/// </summary>
		private bool _InitCommunication = false;
		/// <summary>
		/// Per-room operation history, keyed by Fidelio room number. It is loaded at construction
		/// and extended through AddRoomHistory, and FidelioToGarlaVel_GuestChangeRoom reads it to
		/// rebuild a moved guest's state.
		/// </summary>
		private FidelioRoomManager _RoomManager = new FidelioRoomManager();

		/// <summary>
		/// Set by InitFidelio. It chooses the posting type and amount in
		/// ConvertBluesDbToFidelioObj.
		/// </summary>
		private bool _FidelioOwnCallCharge = false;

		//Handle connection toward Generic PMSLink
		private static EventNotify _syncFidelioOperation = new EventNotify();
		/// <summary>
		/// Both notifiers are static, so every ProtocolsManager instance shares them.
		/// _syncGenericPMSOperation works mostly as a flag. It is set when generic PMS data arrives
		/// and cleared by GarlaVel data and by generic connect and local-close messages. The
		/// workers check it and give way while it is set.
		/// </summary>
		private static EventNotify _syncGenericPMSOperation = new EventNotify();

		/// <summary>
		/// Like the other files this class writes, the log path is built from the application
		/// startup folder.
		/// </summary>
		public static PmsLinkFileLog _pmsLinkFileLog = new PmsLinkFileLog(System.Windows.Forms.Application.StartupPath + "\\PmsLinkLogFile_Database.log");

		private bool m_bGenericPMSLink = false;
		/// <summary>
		/// Switches the class to the generic PMS link. ConnectToFidelio, both workers, the GarlaVel
		/// conversion and ReceiveMessage all branch on this flag. Set it before StartManager,
		/// because the first connect attempt already reads it.
		/// </summary>
		public bool SetAsGenericPMSLink
		{
			get
			{
				return m_bGenericPMSLink;
			}
			set
			{
				m_bGenericPMSLink = value;
			}
		}

		/// <summary>
		/// Gives every connection the shared message service and wires every timer and worker to
		/// its handler; nothing connects here. The two persisted lists are reloaded from XML files
		/// in the startup folder, so entries left from a previous run are retried once their timers
		/// start. Room history is loaded last.
		/// </summary>
		public ProtocolsManager()
		{
			if (PMSLink_Settings.EnableLogFile)
			{
				PMSLinkEventLog.SetFileLog(Application.StartupPath + "\\PmsLinkLogFile_Event.log");
			}

			_fidelioprotocol.SetService(DefaultMessageService);
			_blinkprotocol.SetService(DefaultMessageService);
			_dbwatcher.SetService(DefaultMessageService);
			_genericPMLinkConnection.SetService(DefaultMessageService);

			_bwFromDbToFidelio = new BackgroundWorker();
			_bwFromDbToFidelio.DoWork += new DoWorkEventHandler(Send_CallsToFidelio);

			// Converts the interval to seconds for the log text: 30000 / 1000 gives 30.
			_FidelioAutoConnect = string.Format(clsResourcePMSLink.GetString("IDS_LOG_AUTOMATIC_RECONNECTION"), TIMERSTARTCONNECTION_FIDELIOINTERVAL / 1000);
			_GarlavelAutoConnect = string.Format(clsResourcePMSLink.GetString("IDS_LOG_AUTOMATIC_RECONNECTION"), TIMERSTARTCONNECTION_GARLAVELINTERVAL / 1000);

			_timerStartConnectionFidelio = new System.Timers.Timer();
			_timerStartConnectionFidelio.Elapsed += new ElapsedEventHandler(timer_TickConnectionFidelio);
			_timerStartConnectionGarlaVel = new System.Timers.Timer();
			_timerStartConnectionGarlaVel.Elapsed += new ElapsedEventHandler(timer_TickConnectionGarlaVel);
			_timerStartConnectionGenericPMSLink = new System.Timers.Timer();
			_timerStartConnectionGenericPMSLink.Elapsed += new ElapsedEventHandler(_timerStartConnectionGenericPMSLink_Elapsed);

			PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_PROTOCOLSMANAGER_INIT"), EventLogEntryType.SuccessAudit);

			// Path is set before Deserialize, so that the load and every later Serialize use this
			// file.
			_lstWakeUpResult.Path = Application.StartupPath + "\\WakeUpResultList.xml";
			_lstWakeUpResult.Deserialize();

			_lstGarlaVelCommand.Path = Application.StartupPath + "\\GarlaVelCommandList.xml";
			_lstGarlaVelCommand.Deserialize();

			_timerSendSaved_WakeUp = new System.Timers.Timer();
			_timerSendSaved_WakeUp.Elapsed += new ElapsedEventHandler(timerStartTherad_SendWakeUp);
			// Saved wake-ups and saved GarlaVel commands are both retried 1 s after their timer
			// is started.
			_timerSendSaved_WakeUp.Interval = TIMERSTARTCONNECTION_WAKEUP_STORED;

			_timerSendSaved_GarlaVelCommand = new System.Timers.Timer();
			_timerSendSaved_GarlaVelCommand.Elapsed += new ElapsedEventHandler(timerStartTherad_GarlaVelCommand);
			_timerSendSaved_GarlaVelCommand.Interval = TIMERSTARTCONNECTION_WAKEUP_STORED;

			_bwSendSaved_WakeUpToFidelio = new BackgroundWorker();
			_bwSendSaved_WakeUpToFidelio.DoWork += new DoWorkEventHandler(SendSaved_WakeUpToFidelio);

			_bwSendSaved_GarlaVelCommand = new BackgroundWorker();
			_bwSendSaved_GarlaVelCommand.DoWork += new DoWorkEventHandler(SendSaved_GarlaVelCommand);

			// Load della collection di operazioni su camera salvate
			_RoomManager.Load();

		}

		/// <summary>
		/// Dispatches one connection message by its code. The e-prefixed codes drive the Fidelio
		/// handshake and reconnects, and the i-prefixed codes do the same for GarlaVel, the
		/// database watcher and the generic PMS link. A code not listed falls through the switch
		/// and is ignored.
		/// </summary>
		public void ReceiveMessage(myMessage e)
		{
			string msg = "ProtocolsManager received Code: " + e.Code + " Text: " + e.Text + "\r\n";
			System.Console.WriteLine(msg);

			string msgLog = string.Empty;
			switch (e.Code)
			{
				case (int)enPMSLinkProtocols.eReceiveOkMsg:
					{
						//connessione con Lapsus aperta da Fidelio.
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_CONNECTIOOK");
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.SuccessAudit);
						// Stops the retry timer. It is armed again only through
						// StartTimerFidelioConnection after the next close.
						_timerStartConnectionFidelio.Stop();
					}
					break;

				case (int)enPMSLinkProtocols.eReceiveDataMsg:
					{
						//Dati provenienti da Fidelio
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_RECEIVEDDATA") + e.Text;
						PMSLinkEventLog.Write(msgLog);
						MessageInterpreter(enInterfaceProtocol.Fidelio, e.Text);
					}
					break;

				case (int)enPMSLinkProtocols.eReceiveEmptyMsg:
					{
						//messaggio vuoto a causa del tempo di inattività che supera un certo timeout
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_NEEDALIVECHECK");
						PMSLinkEventLog.Write(msgLog);
						// Before the handshake has finished, an idle timeout resends LinkStart.
						// After it has finished, the timeout is answered with a LinkAlive stamped
						// with the current date and time.
						if (_InitCommunication == false)
							Fidelio_InitCommunication();
						else
							SendFidelioAlive(null, null);
					}
					break;

				case (int)enPMSLinkProtocols.eReceiveErrorMsg:
					{
						//errore su comunicazione con Lapsus
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_CONNECTIONERROR") + clsResourcePMSLink.GetString("IDS_LOG_ERROR_DESCRIPTION") + e.Text + _FidelioAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
					}
					break;

				// Closing the PMS link also stops the database watcher and closes its connection.
				// No call rows are read again until a new LinkAlive reopens it through
				// EnableOtherConnections. StartTimerFidelioConnection then tries to reconnect at
				// once and arms the 30 s timer only if that attempt fails.
				case (int)enPMSLinkProtocols.eClosedConnectionMsg:
					{
						//connessione chiusa da noi con Lapsus
						CloseConnectionToBluesDB();
						_InitCommunication = false;
						StartTimerFidelioConnection();
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_CONNECTIONCLOSED") + _FidelioAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Warning);
					}
					break;

				case (int)enPMSLinkProtocols.eServerClosedConnectionMsg:
					{
						//connesione chiusa da Lapsus
						CloseConnectionToBluesDB();
						_InitCommunication = false;
						StartTimerFidelioConnection();
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SERVERCONNECTIONCLOSED") + _FidelioAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Warning);
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveOkMsgGarlaVel:
					{
						//connessione con GarlaVel aperta da Fidelio.
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_CONNECTIOOK");
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.SuccessAudit);
						// A new GarlaVel connection starts replaying commands saved while it was
						// down.
						_timerSendSaved_GarlaVelCommand.Start();
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveDataMsgGarlaVel:
					{
						//Dati provenienti da GarlaVel
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_RECEIVEDDATA") + e.Text;
						PMSLinkEventLog.Write(msgLog);
						MessageInterpreter(enInterfaceProtocol.GarlaVel, e.Text);
						// In generic mode, any GarlaVel data clears the generic waiting flag.
						if (m_bGenericPMSLink)
							_syncGenericPMSOperation.IsWaiting = false;
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveErrorMsgGarlaVel:
					{
						//errore su comunicazione con GarlaVel
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_CONNECTIONERROR") + clsResourcePMSLink.GetString("IDS_LOG_ERROR_DESCRIPTION") + e.Text + _GarlavelAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
					}
					break;

				case (int)enPMSLinkProtocols.iClosedConnectionMsgGarlaVel:
					{
						//connessione chiusa da noi con GarlaVel
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_CONNECTIONCLOSED") + clsResourcePMSLink.GetString("IDS_LOG_ERROR_DESCRIPTION") + e.Text + _GarlavelAutoConnect;
						// Unlike the PMS close cases, a GarlaVel close leaves the database watcher
						// and the handshake state alone and only reconnects GarlaVel.
						StartTimerGarlaVelConnection();
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Warning);
					}
					break;

				case (int)enPMSLinkProtocols.iServerClosedConnectionMsgGarlaVel:
					{
						//connesione chiusa da GarlaVel
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_SERVERCONNECTIONCLOSED") + _GarlavelAutoConnect;
						StartTimerGarlaVelConnection();
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Warning);
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveOkMsgDbWatch:
					{
						//connessione con Database aperta da Fidelio.
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIOOK");
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.SuccessAudit);
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveDataMsgDbWatch:
					{
						//Dati provenienti da Database
						if (m_bGenericPMSLink == false)
							msgLog = clsResourcePMSLink.GetString("IDS_LOG_BLUESDBWATCH_NEWDATA");
						//Dati provenienti da Database per PMS Generico
						else
							msgLog = clsResourcePMSLink.GetString("IDS_LOG_BLUESDBWATCH_NEWDATA_GENERIC");

						PMSLinkEventLog.Write(msgLog);
						// Only the log text depends on the mode. In both modes the message
						// schedules the call worker, and its DoWork picks the mode.
						MessageInterpreter(enInterfaceProtocol.BluesDatabaseWatcher, e.Text);
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveErrorMsgDbWatch:
					{
						//errore su comunicazione con Database
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIONERROR");
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
					}
					break;

				case (int)enPMSLinkProtocols.iClosedConnectionMsgDbWatch:
					{
						//connessione chiusa da noi con Database
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_BLUESDBWATCH_CONNECTIONCLOSED");
						PMSLinkEventLog.Write(msgLog);
					}
					break;

				case (int)enPMSLinkProtocols.iClosedConnectionMsgGenericPMSLink:
					{
						// A local close of the generic link resets the same state as a Fidelio
						// close. It also clears the generic waiting flag so that the workers do
						// not stay paused.
						CloseConnectionToBluesDB();
						_InitCommunication = false;
						StartTimerGenericPMSLinkConnection();
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_CONNECTIONCLOSED") + _GarlavelAutoConnect;
						PMSLinkEventLog.Write(msgLog);
						_syncGenericPMSOperation.IsWaiting = false;
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveErrorMsgGenericPMSLink:
					{
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_CONNECTIONERROR") + clsResourcePMSLink.GetString("IDS_LOG_ERROR_DESCRIPTION") + e.Text + _GarlavelAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveOkMsgGenericPMSLink:
					{
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_CONNECTIOOK");
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.SuccessAudit);
						// Stops the retries once the generic link is up, and clears the waiting
						// flag so the first worker run is not skipped.
						_timerStartConnectionGenericPMSLink.Stop();
						_syncGenericPMSOperation.IsWaiting = false;
						// The generic PMS connection also starts the wake-up resend timer and the
						// call database watcher, which is the same role LinkAlive has for Fidelio.
						StartTimerCheckWakeUp();
						EnableOtherConnections();
					}
					break;

				case (int)enPMSLinkProtocols.iReceiveEmptyMsgGenericPMSLink:
					{
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_NEEDALIVECHECK");
						PMSLinkEventLog.Write(msgLog);
					}
					break;
				case (int)enPMSLinkProtocols.iReceiveDataMsgGenericPMSLink:
					{
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_RECEIVEDDATA") + e.Text;
						PMSLinkEventLog.Write(msgLog);
						MessageInterpreter(enInterfaceProtocol.GenericPMSLink, e.Text);
						_syncGenericPMSOperation.IsWaiting = true;//The response must be sended from the MessageInterpreter function
					}
					break;

				case (int)enPMSLinkProtocols.iServerClosedConnectionMsgGenericPMSLink:
					{
						// Unlike the locally closed case, this server-side close leaves
						// _syncGenericPMSOperation.IsWaiting unchanged.
						CloseConnectionToBluesDB();
						_InitCommunication = false;
						StartTimerGenericPMSLinkConnection();
						msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_SERVERCONNECTIONCLOSED") + _GarlavelAutoConnect;
						PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
					}
					break;
			}
		}

		/// <summary>
		/// Entry point used by the base receiver. The lock keeps messages that may arrive from
		/// several connections at once from interleaving inside ReceiveMessage.
		/// </summary>
		public override void OnReceiveMessage(myMessage e)
		{
			lock (_LockReceiveMessage)
			{
				ReceiveMessage(e);
			}
		}

		#region Fidelio start connection

		/// <summary>
		/// Builds and sends a LinkAlive. If either argument is null, it stamps the current date and
		/// time. Otherwise it echoes the given ones, which is how
		/// Fidelio_InitCommunicationWithRecords answers a LinkStart with that record's own date and
		/// time. Returns false when serialization or the send fails.
		/// </summary>
		private bool SendFidelioAlive(FidelioClass.Common.FidelioDate fidDate, FidelioClass.Common.FidelioTime fidTime)
		{
			FidelioClass.Link.Alive pmsLinkAlive = new FidelioClass.Link.Alive();
			if (fidDate == null || fidTime == null)
			{
				pmsLinkAlive.Date.Value = DateTime.Now;
				pmsLinkAlive.Time.Value = DateTime.Now;
			}
			else
			{
				pmsLinkAlive.Date = fidDate;
				pmsLinkAlive.Time = fidTime;
			}

			string sVal = string.Empty;
			if (FidelioStringFormat.ObjectToString(pmsLinkAlive, ref sVal))
			{
				return SendToFidelio(sVal);
			}
			return false;
		}

		/// <summary>
		/// Sends a LinkStart stamped with the current date and time. It is used when an idle
		/// timeout arrives before the handshake has finished.
		/// </summary>
		private bool Fidelio_InitCommunication()
		{
			FidelioClass.Link.Start pmsLinkStart = new FidelioClass.Link.Start();
			pmsLinkStart.Date.Value = DateTime.Now;
			pmsLinkStart.Time.Value = DateTime.Now;

			string sVal = string.Empty;
			FidelioStringFormat.ObjectToString(pmsLinkStart, ref sVal);
			return SendToFidelio(sVal);
		}

		#endregion

		#region PMSLinkInterpreter

		/// <summary>
		/// Routes text from one link to its converter. Conversion failures are logged here.
		/// ReceiveMessage does not use the result. The database-watcher case always returns true
		/// because it only schedules the call worker.
		/// </summary>
		private bool MessageInterpreter(enInterfaceProtocol FromInterfaceProtocol, string Text)
		{
			switch (FromInterfaceProtocol)
			{
				case enInterfaceProtocol.Fidelio:
					// Any data from Fidelio counts as activity, so the alive-check timer is reset
					// before parsing, even when parsing then fails.
					_fidelioprotocol.ResetTimerCheckAlive();
					if (!StringManager_FidelioToOthers(Text))
					{
						string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_CONVERSIONERROR") + Text;
						PMSLinkEventLog.Write(msgLog);
						return false;
					}
					break;
				case enInterfaceProtocol.GarlaVel:
					if (!StringManager_FromGarlaVelToOthers(Text))
					{
						string msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_CONNECTIONERROR") + Text;
						PMSLinkEventLog.Write(msgLog);
						return false;
					}
					break;
				case enInterfaceProtocol.BluesDatabaseWatcher:
					StringManager_FromBluesWatcherOthers(Text);
					break;
				case enInterfaceProtocol.GenericPMSLink:
					_genericPMLinkConnection.ResetTimerCheckAlive();
					if (!StringManager_GenericPMSLinkToOthers(Text))
					{
						string msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_CONNECTIONERROR") + Text;
						PMSLinkEventLog.Write(msgLog);
						return false;
					}
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Generic-mode wake-up resend. A set waiting flag is consumed: it is cleared and the run
		/// returns without sending. Entries are sent from the head of the list, and each is removed
		/// and the file rewritten only after its send succeeds. Example: with ["A","B","C"], A is
		/// sent and removed; if B then fails, the loop stops with ["B","C"] on disk and the timer
		/// is armed again for 1 s later.
		/// </summary>
		void SendSaved_WakeUpToPMS(object sender, DoWorkEventArgs e)
		{

			if (_syncGenericPMSOperation.IsWaiting == true)
			{
				_syncGenericPMSOperation.IsWaiting = false;
				return;
			}

			//Only if the connection is working
			bool SuccessInvio = true;
			if (_genericPMLinkConnection.IsConnected())
			{
				while (_lstWakeUpResult.List.Count > 0 && SuccessInvio != false)
				{
					string TextToSend = _lstWakeUpResult.List[0];

					if (_syncGenericPMSOperation.IsWaiting == true)
					{
						_syncGenericPMSOperation.IsWaiting = false;
						return;
					}

					PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_RESEND_WAKEUP")); //Resend wakeup
					SuccessInvio = SendToPMSGeneric(TextToSend);
					if (SuccessInvio)
					{
						lock (_lstWakeUpResult)
						{
							_lstWakeUpResult.List.RemoveAt(0);
							_lstWakeUpResult.Serialize();
						}
					}
				}
				// The timer is re-armed only after a failed send. An empty list or a full success
				// leaves it stopped until the generic PMS connects again.
				if (!SuccessInvio)
				{
					StartTimerCheckWakeUp();
				}
			}
		}

		/// <summary>
		/// Resends stored wake-up answers to Fidelio, or delegates in generic mode. It does nothing
		/// while a synchronous Fidelio send is awaiting its answer, or while the link is down. In
		/// both cases the list stays on disk until StartTimerCheckWakeUp runs again.
		/// </summary>
		void SendSaved_WakeUpToFidelio(object sender, DoWorkEventArgs e)
		{
			if (m_bGenericPMSLink)
			{
				SendSaved_WakeUpToPMS(sender, e);
				return;
			}

			if (_syncFidelioOperation.IsWaiting)
			{
				return;
			}

			//Only if the connection is working
			bool SuccessInvio = true;
			if (_fidelioprotocol.IsConnected())
			{
				// Head-first, as in the generic variant. Example: with ["A","B"], if A succeeds
				// and B fails, A is removed and the file rewritten, the loop ends on B, and the
				// timer retries B about 1 s later.
				while (_lstWakeUpResult.List.Count > 0 && SuccessInvio != false)
				{
					string TextToSend = _lstWakeUpResult.List[0];
					if (_syncFidelioOperation.IsWaiting)
					{
						return;
					}

					PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_RESEND_WAKEUP"));//Resend wakeup

					SuccessInvio = SendToFidelio(TextToSend);
					if (SuccessInvio)
					{
						lock (_lstWakeUpResult)
						{
							_lstWakeUpResult.List.RemoveAt(0);
							_lstWakeUpResult.Serialize();
						}
					}
				}
				if (!SuccessInvio)
				{
					StartTimerCheckWakeUp();
				}
			}
		}

		/// <summary>
		/// Builds a generic-PMS call record from the watcher's current row, copying every field
		/// whatever the direction. CallDirection is set to Out at the top of the try block, so it
		/// is Out on both return paths. The caller then records the row's lpkid even when a field
		/// read throws.
		/// </summary>
		private bool ConvertBluesDbToPMS(out GarlaVelClass.CallRecord objPS, long LastpSharp, ref long LastPostingSequenceNumber, ref enCallDirectionType CallDirection)
		{
			objPS = new GarlaVelClass.CallRecord();
			CallDirection = enCallDirectionType.In;
			try
			{
				string ChiamataFatta = string.Empty;
				CallDirection = enCallDirectionType.Out;

				string sDerivato = string.Empty;
				string sNumero = string.Empty;
				string sTipo_Destinazione = string.Empty;
				string sLine = string.Empty;
				string sSite = string.Empty;
				string sEsitoChiamata = string.Empty;

				DateTime dOra = new DateTime();
				DateTime dData = new DateTime();
				DateTime dDurataChiamata = new DateTime();
				DateTime dRisposta = new DateTime();
				double Tariffa = 0;
				long Scatti = 0;
				int iService = 0;

				_dbwatcher.ReadField<long>("lpkid", ref LastPostingSequenceNumber);
				_dbwatcher.ReadField<string>("sTipo", ref ChiamataFatta);

				_dbwatcher.ReadField<string>("sDerivato", ref sDerivato);
				_dbwatcher.ReadField<string>("sNumero", ref sNumero);
				_dbwatcher.ReadField<DateTime>("dOra", ref dOra);
				_dbwatcher.ReadField<DateTime>("dData", ref dData);
				_dbwatcher.ReadField<DateTime>("dDurata", ref dDurataChiamata);
				_dbwatcher.ReadField<double>("cCosto1_c", ref Tariffa);
				_dbwatcher.ReadField<string>("sTipoDestinazione_c", ref sTipo_Destinazione);
				_dbwatcher.ReadField<DateTime>("dRisposta", ref dRisposta);
				_dbwatcher.ReadField<string>("sSito", ref sSite);
				_dbwatcher.ReadField<string>("sLinea", ref sLine);
				_dbwatcher.ReadField<string>("sEsitoChiamata_c", ref sEsitoChiamata);
				_dbwatcher.ReadField<long>("lScatti", ref Scatti);
				_dbwatcher.ReadField<int>("iStato", ref iService);

				objPS._lCallPulses = Scatti;
				objPS._oCallDuration = dDurataChiamata;
				objPS._oDate = dData;
				objPS._oRingTime = dRisposta;
				objPS._oTime = dOra;
				objPS._sCallResult = sEsitoChiamata;
				objPS._sDestination = sTipo_Destinazione;
				objPS._sDialedDigits = sNumero;
				objPS._sDirection = ChiamataFatta;
				objPS._sExtension = sDerivato;
				objPS._sLine = sLine;
				objPS._sSite = sSite;
				// ToString() without a format uses the current culture, so 1.5 becomes "1,5" under
				// a culture whose decimal separator is a comma.
				objPS._sTotalCost = Tariffa.ToString();
				objPS._iIsTransfer = iService;
			}
			catch
			{
				string msgLog = string.Format(clsResourcePMSLink.GetString("IDS_LOG_CONVERTBLUESDB_TO_FIDELIOOBJ"), LastPostingSequenceNumber);
				PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Generic-mode call worker. If a generic operation is pending, it waits 1 s, clears the
		/// flag and restarts the watcher without reading any rows. Otherwise it stops the watcher,
		/// selects new rows and sends them one by one without waiting for a reply, and stops at the
		/// first failed send. The watcher is restarted on every return path.
		/// </summary>
		private void Send_CallsToOther(object sender, DoWorkEventArgs e)
		{
			if (_syncGenericPMSOperation.IsWaiting == true)
			{
				Thread.Sleep(TIMERSTARTCONNECTION_WAKEUP_STORED);
				_syncGenericPMSOperation.IsWaiting = false;
				_dbwatcher.StartWatch();
				return;
			}

			_dbwatcher.StopWatch();
			if (_dbwatcher.SelectNewRow())
			{
				bool SuccessInvio = true;
				string chiama = string.Empty;
				while (_dbwatcher.NextRecord() && SuccessInvio != false)
				{
					if (_syncGenericPMSOperation.IsWaiting == true)
					{
						_syncGenericPMSOperation.IsWaiting = false;
						_dbwatcher.StartWatch();
						return;
					}

					GarlaVelClass.CallRecord objPS;
					long psharpCleanup = 0;
					long LastPostingSequenceNumber = 0;

					// As in the Fidelio worker, PSharp plus one is the value saved after a
					// successful send.
					psharpCleanup = _dbwatcher.PSharp;
					psharpCleanup++;

					enCallDirectionType CallDirection = enCallDirectionType.Out;
					if (ConvertBluesDbToPMS(out objPS, psharpCleanup, ref LastPostingSequenceNumber, ref CallDirection) == true)
					{
						objPS.ObjectToString(ref chiama);
						SuccessInvio = SendToPMSGeneric(chiama);

						if (SuccessInvio == true)
						{
							// Both positions are saved only after a successful send. A failed send
							// leaves them unchanged and ends the loop.
							_dbwatcher.SaveOptionIpkid(LastPostingSequenceNumber);
							_dbwatcher.SaveOptionSharp(psharpCleanup);
						}
					}
					else
					{
						// A failed conversion reported as Out still records its lpkid; one
						// reported as In is only logged.
						if (CallDirection == enCallDirectionType.Out)
						{
							_dbwatcher.SaveOptionIpkid(LastPostingSequenceNumber);
						}
						else
						{
							string msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_ERROR_CONVERT_POSTINGSEQUENCENUMBER") + LastPostingSequenceNumber.ToString();
							PMSLinkEventLog.Write(msgLog);
						}
					}
				}
			}
			_dbwatcher.StartWatch();
		}

		/// <summary>
		/// Fidelio call worker. While a synchronous Fidelio operation is pending, it only sleeps 1
		/// s. Otherwise it posts each new outgoing call as a PostingSimple and blocks until
		/// Fidelio's posting answer before moving on, so rows go out strictly one at a time. The
		/// watcher is restarted on both paths.
		/// </summary>
		private void Send_CallsToFidelio(object sender, DoWorkEventArgs e)
		{
			if (m_bGenericPMSLink)
			{
				Send_CallsToOther(sender, e);
				return;
			}

			if (_syncFidelioOperation.IsWaiting == true)
			{
				Thread.Sleep(TIMERSTARTCONNECTION_WAKEUP_STORED);
			}
			else
			{
				_dbwatcher.StopWatch();
				if (_dbwatcher.SelectNewRow())
				{
					bool SuccessInvio = true;
					string chiama = string.Empty;
					while (_dbwatcher.NextRecord() && SuccessInvio != false)
					{
						// A wait that is already pending ends the batch, and no positions are
						// saved for the remaining rows.
						if (_syncFidelioOperation.IsWaiting == true)
						{
							break;
						}

						FidelioClass.PointofSale.PostingSimple objPS;
						long LastPostingSequenceNumber = 0;

						// Example: PSharp 41 gives posting sequence number 42. That number goes
						// into the posting and is saved through SaveOptionSharp only if
						// SendToFidelioAndWait returns true.
						long psharpCleanup = _dbwatcher.PSharp;
						psharpCleanup++;

						enCallDirectionType CallDirection = enCallDirectionType.Out;
						if (ConvertBluesDbToFidelioObj(out objPS, psharpCleanup, ref LastPostingSequenceNumber, ref CallDirection) == true)
						{
							FidelioStringFormat.ObjectToString(objPS, ref chiama);
							// Blocks this worker until ManageFidelio_PostingAnswer signals the
							// notifier or Wait returns false.
							SuccessInvio = SendToFidelioAndWait(chiama, enSyncFidelioInterface.PostingSimple);

							if (SuccessInvio == true)
							{
								_dbwatcher.SaveOptionIpkid(LastPostingSequenceNumber);
								_dbwatcher.SaveOptionSharp(psharpCleanup);
							}
						}
						else
						{
							// Inbound calls return In and are only logged, so their lpkid is not
							// saved. An outgoing row whose conversion threw after the direction
							// was read returns Out, and its lpkid is saved without any posting
							// being sent.
							if (CallDirection == enCallDirectionType.Out)
							{
								_dbwatcher.SaveOptionIpkid(LastPostingSequenceNumber);
							}
							else
							{
								string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_ERROR_CONVERT_POSTINGSEQUENCENUMBER") + LastPostingSequenceNumber.ToString();
								PMSLinkEventLog.Write(msgLog);
							}
						}
					}
				}
			}
			_dbwatcher.StartWatch();
		}

		/// <summary>
		/// Replays queued GarlaVel commands head-first while GarlaVel is connected, removing and
		/// persisting each one after its send succeeds and stopping at the first failure. A failed
		/// file write is logged, but the command stays removed from the list in memory.
		/// </summary>
		void SendSaved_GarlaVelCommand(object sender, DoWorkEventArgs e)
		{
			bool SuccessInvio = true;

			if (_blinkprotocol.IsConnected())
			{
				while (_lstGarlaVelCommand.List.Count > 0 && SuccessInvio != false)
				{
					string TextToSend = _lstGarlaVelCommand.List[0];
					PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_RESEND_COMMAND")); //Resend GarlaVel Command
					if (!SendToGarlaVel(TextToSend))
					{
						SuccessInvio = false;
						PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_SENDERROR_NOCONNECTION"),
											  EventLogEntryType.Error);
					}
					else
					{
						_lstGarlaVelCommand.List.RemoveAt(0);
						if (!_lstGarlaVelCommand.Serialize())
						{
							PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_SERIALIZE_ERROR"),
												  EventLogEntryType.Error);
						}
					}
				}
			}
		}

		#region StringManager

		/// <summary>
		/// Starts the call worker for a database-change message unless it is already running; a
		/// change that arrives during a run starts nothing. The watcher is stopped first so it
		/// stays idle while the worker reads rows, and the worker restarts it when it ends.
		/// </summary>
		private void StringManager_FromBluesWatcherOthers(string Text)
		{
			if (!_bwFromDbToFidelio.IsBusy)
			{
				if (_dbwatcher.IsTimerEnabled())
				{
					_dbwatcher.StopWatch();
				}
				_bwFromDbToFidelio.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Converts the watcher's current row into a Fidelio PostingSimple. The room number is
		/// looked up from the extension through AssocRoomExtension, and the posting sequence number
		/// is the LastpSharp passed in. An exception returns false with the direction reached so
		/// far: In if it was thrown while reading lpkid or sTipo, Out after that.
		/// </summary>
		private bool ConvertBluesDbToFidelioObj(out FidelioClass.PointofSale.PostingSimple objPS, long LastpSharp, ref long LastPostingSequenceNumber, ref enCallDirectionType CallDirection)
		{
			objPS = new FidelioClass.PointofSale.PostingSimple();

			CallDirection = enCallDirectionType.In;

			try
			{
				string ChiamataFatta = string.Empty;
				_dbwatcher.ReadField<long>("lpkid", ref LastPostingSequenceNumber);
				_dbwatcher.ReadField<string>("sTipo", ref ChiamataFatta);

				string msgLog = string.Format(clsResourcePMSLink.GetString("IDS_LOG_CONVERTBLUESDB_TO_FIDELIOOBJ_LASTPOSTINGSEQUENCENUMBER"), LastPostingSequenceNumber);
				PMSLinkEventLog.Write(msgLog, EventLogEntryType.Information);

				// ToUpper lets "o" match as well. Any other value is treated as an inbound call
				// and returns false with In.
				if (ChiamataFatta.ToUpper() == "O")
				{
					CallDirection = enCallDirectionType.Out;

					string sDerivato = string.Empty;
					string sNumero = string.Empty;
					string sTipo_Destinazione = string.Empty;
					string RoomNumber = string.Empty;
					DateTime dOra = new DateTime();
					DateTime dData = new DateTime();
					DateTime dDurataChiamata = new DateTime();
					double Tariffa = 0;

					_dbwatcher.ReadField<string>("sDerivato", ref sDerivato);
					RoomNumber = AssocRoomExtension.GetRoomNumber(sDerivato);
					_dbwatcher.ReadField<string>("sNumero", ref sNumero);
					_dbwatcher.ReadField<DateTime>("dOra", ref dOra);
					_dbwatcher.ReadField<DateTime>("dData", ref dData);
					_dbwatcher.ReadField<DateTime>("dDurata", ref dDurataChiamata);
					_dbwatcher.ReadField<double>("cCosto1_c", ref Tariffa);
					_dbwatcher.ReadField<string>("sTipoDestinazione_c", ref sTipo_Destinazione);

					objPS.RoomNumber.Value = RoomNumber;
					objPS.PostingSequenceNumber.Value = LastpSharp;
					objPS.DialedDigits.Value = sNumero;
					objPS.Time.Value = dOra;
					objPS.Date.Value = dData;
					objPS.Duration.Value = dDurataChiamata;
					// When Fidelio charges calls itself, the posting is a TelephoneCharge of 0.
					// Otherwise it is a DirectCharge carrying the database cost; for example, a
					// cCosto1_c of 1.5 posts 1.5.
					if (_FidelioOwnCallCharge)
					{
						objPS.PostingType.Value = FidelioFieldTypes.PostingTypes.enCode.TelephoneCharge;//Strano: la posting:DirectCharge nel flusso dati
						objPS.TotalPostingAmount.Value = 0;//Fidelio manage the call charge
					}
					else
					{
						objPS.PostingType.Value = FidelioFieldTypes.PostingTypes.enCode.DirectCharge;
						objPS.TotalPostingAmount.Value = Tariffa;
					}

					//Gestione convertizione del campo "Tipo di destinazione della chiamata" - Inizio
					string MyPostingCallType = string.Empty;
					string MyClearText = string.Empty;
					GetPostingCallTypeForFidelio(sTipo_Destinazione, ref MyPostingCallType, ref MyClearText);
					objPS.PostingCallType.Value = MyPostingCallType;
					objPS.ClearText.Value = MyClearText;
					//Gestione convertizione del campo "Tipo di destinazione della chiamata" - Fine
				}
				else
				{
					CallDirection = enCallDirectionType.In;
					return false;
				}
			}
			catch
			{
				string msgLog = string.Format(clsResourcePMSLink.GetString("IDS_LOG_CONVERTBLUESDB_TO_FIDELIOOBJ"), LastPostingSequenceNumber);
				PMSLinkEventLog.Write(msgLog, EventLogEntryType.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Maps destination text to a clear text and a one-letter call type, which is the clear
		/// text's first character. Examples: "Internazionali" gives "Internazionali" and "I";
		/// "Cellulari" gives "Mobile" and "M"; "National" and "Nazionali" each keep their own text
		/// and both give "N"; any unknown text, including null, gives "Other" and "O".
		/// </summary>
		private void GetPostingCallTypeForFidelio(string Destination, ref string PostingCallType, ref string ClearText)
		{
			switch (Destination)
			{
				case "Internazionali":
				case "International":
					ClearText = Destination;
					break;
				case "Nazionali":
				case "National":
					ClearText = Destination;
					break;
				case "Locali":
				case "Local":
					ClearText = Destination;
					break;
				case "Mobile":
				case "Cellulari":
					ClearText = "Mobile";
					break;
				default:
					ClearText = "Other";
					break;
			}

			PostingCallType = ClearText.Substring(0, 1);
		}

		/// <summary>
		/// Forwards generic PMS text to GarlaVel unchanged. It returns false only when that send
		/// fails.
		/// </summary>
		private bool StringManager_GenericPMSLinkToOthers(string Text)
		{
			if (!SendToGarlaVel(Text))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns an Italian failure text for the command type found in a GarlaVel string. Types
		/// not listed, such as DelWakeup, Ok, Error and UnDefined, give an empty string.
		/// </summary>
		private string CreateErrorForGenericPMS(string GarlaVelSend)
		{
			GarlaVelFieldTypes.RecordID.enCode objRecordID;
			objRecordID = GarlaVelFieldTypes.RecordID.ConvertStringToEnum(GarlaVelSend);

			string sObjRoomFidelio = string.Empty;
			switch (objRecordID)
			{
				case GarlaVelFieldTypes.RecordID.enCode.CheckIn:
					sObjRoomFidelio = "Messaggio di CheckIn fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.CheckOut:
					sObjRoomFidelio = "Messaggio di CheckOut fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.Lock:
					sObjRoomFidelio = "Messaggio di Lock fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.UnLock:
					sObjRoomFidelio = "Messaggio di UnLock fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.RoomEquip:
					sObjRoomFidelio = "Messaggio di RoomEquip fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.GuestChange:
					sObjRoomFidelio = "Messaggio di GuestChange fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.SetWakeup:
					sObjRoomFidelio = "Messaggio di SetWakeup fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.RoomStatus:
					sObjRoomFidelio = "Messaggio di RoomStatus fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.WakeupRes:
					sObjRoomFidelio = "Messaggio di WakeupRes fallito";
					break;
				case GarlaVelFieldTypes.RecordID.enCode.RoomInfo:
					sObjRoomFidelio = "Messaggio di RoomInfo fallito";
					break;
			}
			return sObjRoomFidelio;
		}

		/// <summary>
		/// Turns one Fidelio read into GarlaVel commands. The read is split into complete frames,
		/// and each frame is parsed, acknowledged and handled by record type; the GarlaVel strings
		/// produced are collected and sent at the end. Link records and Fidelio answers are handled
		/// in place instead of producing commands. A frame that fails to parse, or parses to null,
		/// returns false at once, and the later frames of the read are not handled.
		/// </summary>
		private bool StringManager_FidelioToOthers(string Text)
		{
			List<string> lstGarlaVelString = new List<string>();
			object objBase = null;
			FidelioFieldTypes.enFidelioClassTypes RecordType = FidelioFieldTypes.enFidelioClassTypes.UnDefined;

			List<string> lstFidelio = SplitStringsManager_Fidelio(Text);

			foreach (string strCurr in lstFidelio)
			{
				if (!FidelioStringFormat.StringToObject(strCurr, ref objBase, ref RecordType))
				{
					string msgLog = string.Format(clsResourcePMSLink.GetString("IDS_LOG_STRINGMANAGER_FIDELIOTOOTHERS"),
												  strCurr);
					PMSLinkEventLog.Write(msgLog);
					return false;
				}
				if (objBase == null)
				{
					return false;
				}
				// Kept for CreateErrorForFidelio, which casts it back when GarlaVel reports an
				// error. It is overwritten by every parsed Fidelio record, including
				// acknowledgements and alives.
				_objLastFidelioSend = objBase;
				// The acknowledgement goes out before the record is handled, so a LinkStart is
				// acknowledged before the link description and records are sent.
				SendAck(RecordType);

				switch (RecordType)
				{
					case FidelioFieldTypes.enFidelioClassTypes.LinkAlive:
						{
							_InitCommunication = true;
							//PMSLink e Flussi del DB pronti per la conversione, può partire il wakup timer
							StartTimerCheckWakeUp();
							//Siamo connessi con Fidelio
							EnableOtherConnections();
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.GuestCheckin:
						{
							// Records flagged as shared guests produce no GarlaVel command.
							if (IsGuestShareFlag(objBase))
							{
								break;
							}
							string sObjRoomFidelio = FidelioToGarlaVel_CheckIn(objBase);
							lstGarlaVelString.Add(sObjRoomFidelio);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.GuestCheckOut:
						{
							if (IsGuestShareFlag(objBase))
							{
								break;
							}
							string sObjRoomFidelio = FidelioToGarlaVel_CheckOut(objBase);
							lstGarlaVelString.Add(sObjRoomFidelio);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.GuestDataChangeRoom:
						{
							if (IsGuestShareFlag(objBase))
							{
								break;
							}
							// A room move can yield several commands. AddRange keeps the order
							// built by FidelioToGarlaVel_GuestChangeRoom.
							List<string> lstObjRoomFidelio = FidelioToGarlaVel_GuestChangeRoom(objBase);
							if (lstObjRoomFidelio.Count > 0)
							{
								lstGarlaVelString.AddRange(lstObjRoomFidelio);
							}

						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.GuestDataChangeName:
						{
							if (IsGuestShareFlag(objBase))
							{
								break;
							}
							string sObjRoomFidelio = FidelioToGarlaVel_GuestChangeName(objBase);
							lstGarlaVelString.Add(sObjRoomFidelio);
						}
						break;
					// One equipment-status record can produce up to four commands, each only when
					// its field is present: lock state, do-not-disturb, message lamp and room
					// status, sent in that order.
					case FidelioFieldTypes.enFidelioClassTypes.RoomEquipmentStatus:
						{
							//Lock\Unlock
							string sObjRoomFidelio = FidelioToGarlaVel_LockUnlock(objBase);
							if (!string.IsNullOrEmpty(sObjRoomFidelio))
							{
								lstGarlaVelString.Add(sObjRoomFidelio);
							}
							//DoNotDisturb
							sObjRoomFidelio = FidelioToGarlaVel_DoNotDisturb(objBase);
							if (!string.IsNullOrEmpty(sObjRoomFidelio))
							{
								lstGarlaVelString.Add(sObjRoomFidelio);
							}
							//MessageLamp
							sObjRoomFidelio = FidelioToGarlaVel_MessageLamp(objBase);
							if (!string.IsNullOrEmpty(sObjRoomFidelio))
							{
								lstGarlaVelString.Add(sObjRoomFidelio);
							}
							//RoomStatus
							sObjRoomFidelio = FidelioToGarlaVel_RoomStatus(objBase);
							if (!string.IsNullOrEmpty(sObjRoomFidelio))
							{
								lstGarlaVelString.Add(sObjRoomFidelio);
							}
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.WakeupRequest:
						{
							string sObjRoomFidelio = FidelioToGarlaVel_SetWakeUp(objBase);
							lstGarlaVelString.Add(sObjRoomFidelio);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.WakeupClear:
						{
							string sObjRoomFidelio = FidelioToGarlaVel_DelWakeUp(objBase);
							lstGarlaVelString.Add(sObjRoomFidelio);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.PointofSaleAnswer:
						{
							ManageFidelio_PostingAnswer(objBase);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.LinkStart:
						{
							Fidelio_InitCommunicationWithRecords(objBase);
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.WakeupAnswer:
						{
							ManageFidelio_WakeupAnswer();
						}
						break;
					case FidelioFieldTypes.enFidelioClassTypes.UnDefined:
					default:
						break;
				}
			}

			// The collected commands are sent only after every frame has been parsed. A command
			// that cannot be sent is appended to the persisted list so that it can be retried
			// after GarlaVel reconnects.
			foreach (string blinStr in lstGarlaVelString)
			{
				if (!SendToGarlaVel(blinStr))
				{
					SaveGarlaVelCommand(blinStr);
				}
			}
			return true;
		}

		//Da Fidelio:Stato camere
		private string FidelioToGarlaVel_RoomStatus(object objFidelio)
		{
			// Produces no command when the record carries no room status. A known maid status is
			// converted through ConvertEnumToString, and one that parses as Other keeps its raw
			// text.
			FidelioClass.RoomData.EquipmentStatus objFido = (FidelioClass.RoomData.EquipmentStatus)objFidelio;
			if (objFido.RoomStatus == null) return string.Empty;

			string sObj = string.Empty;

			GarlaVelClass.RoomEquip objBlues = new GarlaVelClass.RoomEquip();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
			if (objFido.RoomStatus.Value == FidelioFieldTypes.RoomMaidStatuses.enCode.Other)
			{
				objBlues._roomstatus = objFido.RoomStatus.Text;
			}
			else
			{
				objBlues._roomstatus = FidelioFieldTypes.RoomMaidStatuses.ConvertEnumToString(objFido.RoomStatus.Value);
			}

			objBlues.ObjectToString(ref sObj);

			return sObj;
		}

		//Da Fidelio:Assistenza
		private string FidelioToGarlaVel_MessageLamp(object objFidelio)
		{
			// Builds a RoomEquip carrying only the message lamp, Yes or No, for the room's
			// extension. An absent status gives an empty string, which the caller skips.
			FidelioClass.RoomData.EquipmentStatus objFido = (FidelioClass.RoomData.EquipmentStatus)objFidelio;
			if (objFido.MessageLightStatus == null) return string.Empty;

			string sObj = string.Empty;
			GarlaVelClass.RoomEquip objBlues = new GarlaVelClass.RoomEquip();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);

			if (objFido.MessageLightStatus.Value)
			{
				objBlues.MessageLamp = GarlaVelFieldTypes.BooleanStatus.enCode.Yes;
			}
			else
			{
				objBlues.MessageLamp = GarlaVelFieldTypes.BooleanStatus.enCode.No;
			}

			objBlues.ObjectToString(ref sObj);
			return sObj;
		}

		//Da Fidelio:DoNotDisturb
		private string FidelioToGarlaVel_DoNotDisturb(object objFidelio)
		{
			// Same shape as the message-lamp conversion, carrying only the do-not-disturb state.
			FidelioClass.RoomData.EquipmentStatus objFido = (FidelioClass.RoomData.EquipmentStatus)objFidelio;
			if (objFido.DoNotDisturb == null) return string.Empty;

			string sObj = string.Empty;

			GarlaVelClass.RoomEquip objBlues = new GarlaVelClass.RoomEquip();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
			if (objFido.DoNotDisturb.Value)
			{
				objBlues.DoNotDisturb = GarlaVelFieldTypes.BooleanStatus.enCode.Yes;
			}
			else
			{
				objBlues.DoNotDisturb = GarlaVelFieldTypes.BooleanStatus.enCode.No;
			}

			objBlues.ObjectToString(ref sObj);
			return sObj;
		}

		/// <summary>
		/// Casts the record to baseGuest, so only guest records can be passed in. It logs when the
		/// share flag is set and returns that flag.
		/// </summary>
		private bool IsGuestShareFlag(object objFidelio)
		{
			FidelioClass.Guest.baseGuest objFido = (FidelioClass.Guest.baseGuest)objFidelio;
			if (objFido.ShareFlag.Value) PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_GUESTSHAREFLAG_TRUE"));
			return objFido.ShareFlag.Value;
		}

		/// <summary>
		/// Completes a pending wait tagged WakeupAnswer with SetOK. Any other state, including no
		/// pending wait at all, calls SetError.
		/// </summary>
		private void ManageFidelio_WakeupAnswer()
		{

			if (_syncFidelioOperation.IsWaiting == true && (enSyncFidelioInterface)_syncFidelioOperation.Tag == enSyncFidelioInterface.WakeupAnswer)
			{
				_syncFidelioOperation.SetOK();
			}
			else
			{
				_syncFidelioOperation.SetError();
			}
		}

		/// <summary>
		/// Appends a GarlaVel command that could not be sent and rewrites the list file. The
		/// command stays in memory even when the write fails. The replay timer starts the next time
		/// GarlaVel reports a connection.
		/// </summary>
		void SaveGarlaVelCommand(string sGarlaVelString)
		{
			_lstGarlaVelCommand.List.Add(sGarlaVelString);
			if (!_lstGarlaVelCommand.Serialize())
			{
				PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_SERIALIZE_ERROR"));
			}
		}

		/// <summary>
		/// Once the PMS link is confirmed, the database watcher is the only other connection opened
		/// here.
		/// </summary>
		private void EnableOtherConnections()
		{
			ConnectToBluesDB();
		}


		#endregion

		#region Fidelio SplitStrings
		//Questa funziona deve ripristinare eventuali stringhe incomplete
		private List<string> SplitStringsManager_Fidelio(string strFidelio)
		{

			//strFidelio  rappresenta la stringa da splittare 
			//_strIncompleteFidelio inziale stringa vuota 

			if (!string.IsNullOrEmpty(_strIncompleteFidelio))
			{
				// Prepending and then clearing the leftover lets a frame split across two reads be
				// parsed whole.
				strFidelio = _strIncompleteFidelio + strFidelio;
				_strIncompleteFidelio = string.Empty;
			}
			List<string> lstFidelioStrings = FidelioStringFormat.SplitStrings(strFidelio);

			// Example: if the split gives three pieces and the last does not end with
			// FidelioControlBytes.End, the first two are returned and the third waits in
			// _strIncompleteFidelio for the next read.
			if (lstFidelioStrings.Count > 0)
			{
				int lastIdx = lstFidelioStrings.Count - 1;
				string currCheckString = lstFidelioStrings[lastIdx];
				if (currCheckString[currCheckString.Length - 1] != FidelioStringFormat.FidelioControlBytes.End)
				{
					_strIncompleteFidelio = currCheckString;
					lstFidelioStrings.RemoveAt(lastIdx);
				}
			}

			return lstFidelioStrings;
		}

		#endregion

		#region Fidelio Procedures

		private void SendAck(FidelioFieldTypes.enFidelioClassTypes objType)
		{
			switch (objType)
			{
				case FidelioFieldTypes.enFidelioClassTypes.UnDefined:
				case FidelioFieldTypes.enFidelioClassTypes.LinkAlive:
					//Nessun Ack per questi messaggi
					break;
				default:
					//Ack per tutti Ack di risposta
					_fidelioprotocol.SendAck();
					break;
			}
		}

		/// <summary>
		/// Starts the one-shot wake-up resend timer. Its handler stops the timer before starting
		/// the worker, so each call gives at most one run about 1 s later.
		/// </summary>
		private void StartTimerCheckWakeUp()
		{
			_timerSendSaved_WakeUp.Start();
		}

		/// <summary>
		/// Answers a LinkStart by sending the link description, the nine link records and then a
		/// LinkAlive, all stamped with the LinkStart's own date and time, and stops at the first
		/// failure. At 300 ms per Fidelio send, these eleven sends take at least 3.3 s, during
		/// which the caller holds the receive lock.
		/// </summary>
		private bool Fidelio_InitCommunicationWithRecords(object objFidelio)
		{
			FidelioClass.Link.Start objLinkStart = (FidelioClass.Link.Start)objFidelio;

			if (!SendFidelioLinkDescription(objLinkStart.Date, objLinkStart.Time))
			{
				return false;
			}

			if (!SendFidelioLinkRecords())
			{
				return false;
			}
			if (!SendFidelioAlive(objLinkStart.Date, objLinkStart.Time))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Declares to Fidelio, with one link record per record type, which fields this link uses.
		/// Each field list is a concatenation of two-character codes; for example, the WR list is
		/// "RN"+"DA"+"TI" = "RNDATI". The records go out in a fixed order, and the method returns
		/// false at the first one that fails to serialize or send, leaving the later records
		/// unsent.
		/// </summary>
		private bool SendFidelioLinkRecords()
		{
			//Gestione Guest
			FidelioClass.Link.Record FidelioRecordGI = new FidelioClass.Link.Record();
			FidelioRecordGI.RecordIndicator.Value = "GI";
			string sRecordFields = string.Empty;
			sRecordFields += "RN";
			sRecordFields += "G#";
			sRecordFields += "GS";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "GN";
			sRecordFields += "GF";
			sRecordFields += "GL";
			sRecordFields += "SF";

			FidelioRecordGI.FieldList.Value = sRecordFields;

			string sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordGI, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}

			//Gestione Guest Remove
			FidelioClass.Link.Record FidelioRecordGO = new FidelioClass.Link.Record();
			FidelioRecordGO.RecordIndicator.Value = "GO";
			sRecordFields = "RN";
			sRecordFields += "G#";
			sRecordFields += "GS";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "SF";

			FidelioRecordGO.FieldList.Value = sRecordFields;
			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordGO, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}

			//Gestione Group
			FidelioClass.Link.Record FidelioRecordGC = new FidelioClass.Link.Record();
			FidelioRecordGC.RecordIndicator.Value = "GC";
			sRecordFields = "RN";
			sRecordFields += "G#";
			sRecordFields += "GS";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "GL";
			sRecordFields += "GN";
			sRecordFields += "GF";
			sRecordFields += "RO";

			FidelioRecordGC.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordGC, ref sVal))
			{
				return false;
			}

			if (!SendToFidelio(sVal))
			{
				return false;
			}

			//Stato camere
			FidelioClass.Link.Record FidelioRecordRE = new FidelioClass.Link.Record();
			FidelioRecordRE.RecordIndicator.Value = "RE";
			sRecordFields = "RN";
			sRecordFields += "G#";
			sRecordFields += "CS";
			sRecordFields += "DN";
			sRecordFields += "ML";
			sRecordFields += "RS";
			FidelioRecordRE.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordRE, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}
			//Wakeup Requests
			FidelioClass.Link.Record FidelioRecordWR = new FidelioClass.Link.Record();
			FidelioRecordWR.RecordIndicator.Value = "WR";
			sRecordFields = "RN";
			sRecordFields += "DA";
			sRecordFields += "TI";
			FidelioRecordWR.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordWR, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}
			//Wakeup Clear
			FidelioClass.Link.Record FidelioRecordWC = new FidelioClass.Link.Record();
			FidelioRecordWC.RecordIndicator.Value = "WC";
			sRecordFields = "RN";
			sRecordFields += "DA";
			sRecordFields += "TI";
			FidelioRecordWC.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordWC, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}
			//Wakeup Answer
			FidelioClass.Link.Record FidelioRecordWA = new FidelioClass.Link.Record();
			FidelioRecordWA.RecordIndicator.Value = "WA";
			sRecordFields = "RN";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "AS";
			FidelioRecordWA.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordWA, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}
			//Richieste Costing e Check
			FidelioClass.Link.Record FidelioRecordPS = new FidelioClass.Link.Record();
			FidelioRecordPS.RecordIndicator.Value = "PS";
			sRecordFields = "RN";
			sRecordFields += "TA";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "P#";
			sRecordFields += "DD";
			sRecordFields += "DU";
			sRecordFields += "PC";
			sRecordFields += "CT";
			sRecordFields += "PT";
			sRecordFields += "MP";
			FidelioRecordPS.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordPS, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}

			//Richieste Costing e Check
			FidelioClass.Link.Record FidelioRecordPA = new FidelioClass.Link.Record();
			FidelioRecordPA.RecordIndicator.Value = "PA";
			sRecordFields = "RN";
			sRecordFields += "TA";
			sRecordFields += "DA";
			sRecordFields += "TI";
			sRecordFields += "P#";
			sRecordFields += "DD";
			sRecordFields += "PC";
			sRecordFields += "CT";
			sRecordFields += "PT";
			sRecordFields += "AS";
			FidelioRecordPA.FieldList.Value = sRecordFields;

			sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(FidelioRecordPA, ref sVal))
			{
				return false;
			}
			if (!SendToFidelio(sVal))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The version text comes from the IDS_LOG_VERSION resource, the interface family is fixed
		/// to TMS_PBXGateway, and the date and time echo the LinkStart.
		/// </summary>
		private bool SendFidelioLinkDescription(FidelioClass.Common.FidelioDate fidelioDate, FidelioClass.Common.FidelioTime fidelioTime)
		{
			//Informazioni parametri di default
			FidelioClass.Link.Description PMSLinkDescription = new FidelioClass.Link.Description();
			PMSLinkDescription.Date = fidelioDate;
			PMSLinkDescription.Time = fidelioTime;
			PMSLinkDescription.Version.Value = clsResourcePMSLink.GetString("IDS_LOG_VERSION");
			PMSLinkDescription.InterfaceFamily.Value = FidelioFieldTypes.InterfaceTypes.enCode.TMS_PBXGateway;

			string sVal = string.Empty;
			if (!FidelioStringFormat.ObjectToString(PMSLinkDescription, ref sVal))
			{
				return false;
			}
			return SendToFidelio(sVal);
		}

		#endregion

		#region Fidelio\Blues Conversion
		/// <summary>
		/// Builds a GuestChange for a name change. The name is GuestName followed by a space and
		/// GuestFirstName when that is present; for example, a first name "B" alone gives " B".
		/// Besides the returned GuestChange, a CheckIn with the same extension, name and language
		/// is stored in history under GuestChange but is not sent.
		/// </summary>
		private string FidelioToGarlaVel_GuestChangeName(object objFidelio)
		{
			FidelioClass.Guest.DataChange_NameChange objFido = (FidelioClass.Guest.DataChange_NameChange)objFidelio;

			GarlaVelClass.GuestChange objBlues = new GarlaVelClass.GuestChange();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);

			string sVal = string.Empty;
			if (!string.IsNullOrEmpty(objFido.GuestName.Text))
			{
				sVal = objFido.GuestName.Text;
			}

			if (!string.IsNullOrEmpty(objFido.GuestFirstName.Text))
			{
				sVal = sVal + " " + objFido.GuestFirstName.Text;
			}

			objBlues.GuestName = sVal;
			objBlues.GuestLanguage = objFido.Language.Text;

			// Non mandiamo CheckIn per non sincronizzare garlaVel con FIDELIO
			GarlaVelClass.CheckIn CheckInBluesRoom = new GarlaVelClass.CheckIn();
			CheckInBluesRoom.ExtensionRoomNumber = objBlues.ExtensionRoomNumber;
			CheckInBluesRoom.GuestName = objBlues.GuestName;
			CheckInBluesRoom.GuestLanguage = objBlues.GuestLanguage;
			string SerialCheckIn = string.Empty;
			CheckInBluesRoom.ObjectToString(ref SerialCheckIn);
			AddRoomHistory(CheckInBluesRoom.ExtensionRoomNumber, enHistoryRoomOperation.GuestChange, SerialCheckIn);

			string sObjRoomBlues = string.Empty;
			if (!objBlues.ObjectToString(ref sObjRoomBlues))
			{
				return string.Empty;
			}

			return sObjRoomBlues;
		}

		/// <summary>
		/// History is keyed by the Fidelio room number, while the DelWakeUp command uses the mapped
		/// extension.
		/// </summary>
		private string FidelioToGarlaVel_DelWakeUp(object objFidelio)
		{
			FidelioClass.Wakeup.Clear objFido = (FidelioClass.Wakeup.Clear)objFidelio;
			// The removal is recorded before the GarlaVel command is built, so it is kept even if
			// serialization fails.
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.WakeUp_Remove, string.Empty, objFido.Date.Value, objFido.Time.Value);

			GarlaVelClass.DelWakeUp objBlues = new GarlaVelClass.DelWakeUp();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
			objBlues.Date = objFido.Date.Value;
			objBlues.Time = objFido.Time.Value;

			string sObjRoomBlues = string.Empty;
			if (!objBlues.ObjectToString(ref sObjRoomBlues))
			{
				return string.Empty;
			}

			return sObjRoomBlues;
		}

		/// <summary>
		/// Only an OK answer that arrives while a PostingSimple wait is pending releases the wait
		/// with SetOK. Any other status, or an answer with no matching wait, calls SetError. The 50
		/// ms pause runs before the check.
		/// </summary>
		private void ManageFidelio_PostingAnswer(object objFidelio)
		{
			FidelioClass.PointofSale.PostingAnswer objFido = (FidelioClass.PointofSale.PostingAnswer)objFidelio;

			System.Threading.Thread.Sleep(50);
			if (objFido.AnswerStatus.Value == FidelioFieldTypes.AnswerStatuses.enCode.OK && _syncFidelioOperation.IsWaiting == true && (enSyncFidelioInterface)_syncFidelioOperation.Tag == enSyncFidelioInterface.PostingSimple)
			{
				_syncFidelioOperation.SetOK();
				return;
			}
			_syncFidelioOperation.SetError();
		}

		/// <summary>
		/// History is written only after the SetWakeUp serializes, and it stores that string. A
		/// later room move rebuilds it through ReverseWakeUp and ChangeWakeUpInsertRoomNumber.
		/// </summary>
		private string FidelioToGarlaVel_SetWakeUp(object objFidelio)
		{
			FidelioClass.Wakeup.Request objFido = (FidelioClass.Wakeup.Request)objFidelio;
			GarlaVelClass.SetWakeUp objBlues = new GarlaVelClass.SetWakeUp();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
			objBlues.Date = objFido.Date.Value;
			objBlues.Time = objFido.Time.Value;

			string sObjRoomBlues = string.Empty;
			if (!objBlues.ObjectToString(ref sObjRoomBlues))
			{
				return string.Empty;
			}
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.WakeUp_Insert, sObjRoomBlues, objFido.Date.Value, objFido.Time.Value);
			return sObjRoomBlues;
		}

		/// <summary>
		/// The name is built as in the name-change conversion: GuestName "A" with GuestFirstName
		/// "B" gives "A B", and both empty give "". The serialized CheckIn is stored in history so
		/// that a room move can reuse its name and language.
		/// </summary>
		private string FidelioToGarlaVel_CheckIn(object objFidelio)
		{
			FidelioClass.Guest.CheckIn objFido = (FidelioClass.Guest.CheckIn)objFidelio;

			GarlaVelClass.CheckIn objBlues = new GarlaVelClass.CheckIn();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);

			string sVal = string.Empty;
			if (!string.IsNullOrEmpty(objFido.GuestName.Text))
			{
				sVal = objFido.GuestName.Text;
			}

			if (!string.IsNullOrEmpty(objFido.GuestFirstName.Text))
			{
				sVal = sVal + " " + objFido.GuestFirstName.Text;
			}

			objBlues.GuestName = sVal;
			objBlues.GuestLanguage = objFido.Language.Text;
			string sObjRoomBlues = string.Empty;
			if (!objBlues.ObjectToString(ref sObjRoomBlues))
			{
				return string.Empty;
			}
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.CheckIn, sObjRoomBlues);
			return sObjRoomBlues;
		}

		/// <summary>
		/// Any class of service other than NoRestrictions locks the extension, and NoRestrictions
		/// unlocks it. The command is stored in history, where the last Lock or Unlock entry
		/// decides the lock state a moved guest gets.
		/// </summary>
		private string FidelioToGarlaVel_LockUnlock(object objFidelio)
		{
			FidelioClass.RoomData.EquipmentStatus objFido = (FidelioClass.RoomData.EquipmentStatus)objFidelio;
			if (objFido.ClassofService == null) return string.Empty;

			string sObjRoomBlues = string.Empty;
			enHistoryRoomOperation iHisoryCommandoType = enHistoryRoomOperation.Undefined;
			if (objFido.ClassofService.Value != FidelioFieldTypes.COSType.enValue.NoRestrictions)
			{
				iHisoryCommandoType = enHistoryRoomOperation.Lock;
				GarlaVelClass.Lock objBlues = new GarlaVelClass.Lock();
				objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
				objBlues.ObjectToString(ref sObjRoomBlues);
			}
			else
			{
				iHisoryCommandoType = enHistoryRoomOperation.Unlock;
				GarlaVelClass.Unlock objBlues = new GarlaVelClass.Unlock();
				objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);
				objBlues.ObjectToString(ref sObjRoomBlues);
			}
			AddRoomHistory(objFido.RoomNumber.Value, iHisoryCommandoType, sObjRoomBlues);
			return sObjRoomBlues;
		}

		//@@@ Sez 1.2.5a
		private List<string> FidelioToGarlaVel_GuestChangeRoom(object objFidelio)
		{
			// Builds the commands for a guest who changes room, using the old room's history. The
			// order is: a DelWakeUp for each wake-up flagged for deletion, CheckOut of the old
			// extension, CheckIn of the new one with the stored name and language, the same
			// wake-ups set on the new extension, and finally the lock state moved across. Example:
			// old history CheckIn, Lock, WakeUp_Insert 07:00 gives [DelWakeUp old 07:00 if
			// flagged, CheckOut old, CheckIn new, SetWakeUp new 07:00, Lock new].
			GuestChangeRoomOperation objGuestChangeRoomData = new GuestChangeRoomOperation();

			List<string> RoomOperationLists = new List<string>();

			string sObjRoomBlues = string.Empty;

			FidelioClass.Guest.DataChange_RoomChange objFido = (FidelioClass.Guest.DataChange_RoomChange)objFidelio;
			//Obtains the operation that changed a room to the current status 
			GetNewCommandsBasedOnRoomHistory(objFido.OldRoomNumber.Value, objFido.RoomNumber.Value, ref objGuestChangeRoomData);

			int i;
			//Queste operazioni devono essere fatte sempre per prime, se no si possono avere casi di allarmi e sveglie che si annullano in tempi diversi
			//e la gestione non è più atomica(gestito senza hotel inseguiti)
			for (i = 0; i < objGuestChangeRoomData.lstWakeupCommands.Count; i++)
			{
				if (objGuestChangeRoomData.lstWakeupCommands[i].SendDeleteCommand == true)
				{
					//send the DELETE command fir each wakeup set in the old room
					RoomOperationLists.Add(objGuestChangeRoomData.lstWakeupCommands[i].DeleteOldCommand);
				}
			}

			GarlaVelClass.CheckOut CheckOutBluesRoom = new GarlaVelClass.CheckOut();
			CheckOutBluesRoom.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.OldRoomNumber.Value);

			string CheckOutStringBluesRoom = string.Empty;
			CheckOutBluesRoom.ObjectToString(ref CheckOutStringBluesRoom);

			RoomOperationLists.Add(CheckOutStringBluesRoom);
			AddRoomHistory(objFido.OldRoomNumber.Value, enHistoryRoomOperation.CheckOut, CheckOutStringBluesRoom);

			//Checkin 
			GarlaVelClass.CheckIn CheckInBluesRoom = new GarlaVelClass.CheckIn();
			CheckInBluesRoom.StringToObject(objGuestChangeRoomData.CheckInGarlaVelCommand); //name e language

			//Intanto, CheckInBluesRoom.StringToObject(x) carica solo x Name e Language quindi sia il numero che l'extension lo carichiamo noi in questa function
			CheckInBluesRoom.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Value);
			string CheckInStringBluesRoom = string.Empty;
			CheckInBluesRoom.ObjectToString(ref CheckInStringBluesRoom);
			RoomOperationLists.Add(CheckInStringBluesRoom);
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.CheckIn, CheckInStringBluesRoom);

			for (i = 0; i < objGuestChangeRoomData.lstWakeupCommands.Count; i++)
			{
				string SetWakeUpString = objGuestChangeRoomData.lstWakeupCommands[i].InsertNewCommand;
				RoomOperationLists.Add(SetWakeUpString);

				// The SetWakeUp string is parsed back only to recover its date and time for the
				// history entry.
				GarlaVelClass.SetWakeUp TimeDateSetWakeUp = new GarlaVelClass.SetWakeUp();
				TimeDateSetWakeUp.StringToObject(SetWakeUpString);
				AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.WakeUp_Insert, SetWakeUpString, TimeDateSetWakeUp.Date, TimeDateSetWakeUp.Time);
			}

			//set the new Lock state, if any change is happened in the operations group
			if (!string.IsNullOrEmpty(objGuestChangeRoomData.LockUnlockCommad.NewGarlaVelCommand))
			{
				RoomOperationLists.Add(objGuestChangeRoomData.LockUnlockCommad.NewGarlaVelCommand);

				if (objGuestChangeRoomData.LockUnlockCommad.IsLockCommand)
				{
					AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.Lock, objGuestChangeRoomData.LockUnlockCommad.NewGarlaVelCommand);
				}
				else
				{
					AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.Unlock, objGuestChangeRoomData.LockUnlockCommad.NewGarlaVelCommand);
				}
			}
			return RoomOperationLists;
		}

		/// <summary>
		/// Builds a CheckOut for the room's extension and records it in history only when it
		/// serializes.
		/// </summary>
		private string FidelioToGarlaVel_CheckOut(object objFidelio)
		{
			FidelioClass.Guest.CheckOut objFido = (FidelioClass.Guest.CheckOut)objFidelio;

			GarlaVelClass.CheckOut objBlues = new GarlaVelClass.CheckOut();
			objBlues.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(objFido.RoomNumber.Text);

			string sObjRoomBlues = string.Empty;
			if (!objBlues.ObjectToString(ref sObjRoomBlues))
			{
				return string.Empty;
			}
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.CheckOut, sObjRoomBlues);
			return sObjRoomBlues;
		}

		#region StringManager

		/// <summary>
		/// Handles one GarlaVel read frame by frame. RoomEquip and WakeupRes are converted into
		/// Fidelio records, an Error becomes a Fidelio denial in Fidelio mode, and the listed echo
		/// types produce nothing. In generic mode every frame is forwarded raw; in Fidelio mode
		/// only non-empty conversions are sent. An unknown record ID or a failed send returns false
		/// and leaves the rest of the read unprocessed, after storing a wake-up result that could
		/// not be delivered.
		/// </summary>
		private bool StringManager_FromGarlaVelToOthers(string GarlaVelText)
		{
			//Ogni stringa può contenere massimo un messaggio GarlaVel corretto + magari una frammentazione di messaggio GarlaVel 
			string sObjRoomFidelio = string.Empty;
			bool wakeupRes = false;
			List<string> lstGarlaVel = SplitStringsManager_GarlaVel(GarlaVelText);
			GarlaVelFieldTypes.RecordID.enCode RecordID;

			foreach (string strGarlaVelCurr in lstGarlaVel)
			{
				sObjRoomFidelio = string.Empty;
				RecordID = GarlaVelFieldTypes.RecordID.ConvertStringToEnum(strGarlaVelCurr);
				switch (RecordID)
				{
					case GarlaVelFieldTypes.RecordID.enCode.RoomEquip:
						sObjRoomFidelio = GarlaVelToFidelio_RoomEquip(strGarlaVelCurr);
						break;
					case GarlaVelFieldTypes.RecordID.enCode.WakeupRes:
						wakeupRes = true;
						sObjRoomFidelio = GarlaVelToFidelio_WakeupRes(strGarlaVelCurr);
						break;
					case GarlaVelFieldTypes.RecordID.enCode.Error:
						// In generic mode no Fidelio error answer is built. The raw GarlaVel
						// frame is forwarded instead.
						if (!m_bGenericPMSLink)
						{
							// An Error reply from GarlaVel is turned into a Fidelio answer. That
							// answer is built from the last command sent to GarlaVel
							// (_LastGarlaVelSendValString) and the last record received from
							// Fidelio (_objLastFidelioSend). Both fields keep only the most recent
							// value.
							sObjRoomFidelio = CreateErrorForFidelio(_LastGarlaVelSendValString);
						}
						break;
					case GarlaVelFieldTypes.RecordID.enCode.UnDefined:
					case GarlaVelFieldTypes.RecordID.enCode.CheckIn:
					case GarlaVelFieldTypes.RecordID.enCode.CheckOut:
					case GarlaVelFieldTypes.RecordID.enCode.Lock:
					case GarlaVelFieldTypes.RecordID.enCode.UnLock:
					case GarlaVelFieldTypes.RecordID.enCode.GuestChange:
					case GarlaVelFieldTypes.RecordID.enCode.SetWakeup:
					case GarlaVelFieldTypes.RecordID.enCode.DelWakeup:
					case GarlaVelFieldTypes.RecordID.enCode.RoomStatus:
					case GarlaVelFieldTypes.RecordID.enCode.RoomInfo:
					case GarlaVelFieldTypes.RecordID.enCode.Ok:
						break;
					default:
						return false;
				}

				if (m_bGenericPMSLink)
				{
					if (!SendToPMSGeneric(strGarlaVelCurr))
					{
						if (wakeupRes)
						{
							// When a wake-up result cannot be forwarded, the GarlaVel line is
							// stored and written to disk. The wake-up timer later resends entries
							// from the head of this list.
							lock (_lstWakeUpResult)
							{
								_lstWakeUpResult.List.Add(strGarlaVelCurr);
								_lstWakeUpResult.Serialize();
							}
							wakeupRes = false;
						}
						return false;
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(sObjRoomFidelio))
					{
						if (!SendToFidelio(sObjRoomFidelio))
						{
							if (wakeupRes)
							{
								lock (_lstWakeUpResult)
								{
									_lstWakeUpResult.List.Add(sObjRoomFidelio);
									_lstWakeUpResult.Serialize();
								}
								wakeupRes = false;
							}
							return false;
						}
					}
				}
				// Reset for every frame, so only the WakeupRes frame that failed to send is
				// stored.
				wakeupRes = false;
			}

			return true;
		}

		/// <summary>
		/// Converts a GarlaVel RoomEquip into a Fidelio equipment status. Only the fields GarlaVel
		/// set are filled: Yes gives "Y", No gives "N", and Empty leaves the field unset. The room
		/// number is the GarlaVel extension field as it stands, without the AssocRoomExtension
		/// mapping that the other conversions use.
		/// </summary>
		private string GarlaVelToFidelio_RoomEquip(string GarlaVelText)
		{
			GarlaVelClass.RoomEquip objBlues = new GarlaVelClass.RoomEquip();
			if (!objBlues.StringToObject(GarlaVelText))
			{
				return string.Empty;
			}

			FidelioClass.RoomData.EquipmentStatus objFido = new FidelioClass.RoomData.EquipmentStatus();
			objFido.RoomNumber = new FidelioClass.Common.RoomNumber(objBlues._extensionroomnumber);
			switch (objBlues.DoNotDisturb)
			{
				case GarlaVelFieldTypes.BooleanStatus.enCode.Yes:
					objFido.DoNotDisturb = new FidelioClass.Common.DoNotDisturb("Y");
					break;
				case GarlaVelFieldTypes.BooleanStatus.enCode.No:
					objFido.DoNotDisturb = new FidelioClass.Common.DoNotDisturb("N");
					break;
				case GarlaVelFieldTypes.BooleanStatus.enCode.Empty:
				default:
					break;
			}

			switch (objBlues.MessageLamp)
			{
				case GarlaVelFieldTypes.BooleanStatus.enCode.Yes:
					objFido.MessageLightStatus = new FidelioClass.Common.MessageLightStatus("Y");
					break;
				case GarlaVelFieldTypes.BooleanStatus.enCode.No:
					objFido.MessageLightStatus = new FidelioClass.Common.MessageLightStatus("N");
					break;
				case GarlaVelFieldTypes.BooleanStatus.enCode.Empty:
				default:
					break;
			}

			// The room status is set only when GarlaVel sent one.
			if (!string.IsNullOrEmpty(objBlues._roomstatus))
			{
				objFido.RoomStatus = new FidelioClass.Common.RoomStatus(objBlues._roomstatus);
			}

			string sObjRoomFidelio = string.Empty;
			FidelioStringFormat.ObjectToString(objFido, ref sObjRoomFidelio);
			return sObjRoomFidelio;
		}

		private List<string> SplitStringsManager_GarlaVel(string strGarlaVel)
		{
			if (!string.IsNullOrEmpty(_strIncompleteGarlaVel))
			{
				// Same carry-over as on the Fidelio side. A GarlaVel fragment without its closing
				// byte waits for the next read.
				strGarlaVel = _strIncompleteGarlaVel + strGarlaVel;
				_strIncompleteGarlaVel = string.Empty;
			}
			List<string> lstGarlaVelStrings = GarlaVelStringFormat.SplitStrings(strGarlaVel);
			if (lstGarlaVelStrings.Count > 0)
			{
				int lastIdx = lstGarlaVelStrings.Count - 1;
				string currCheckString = lstGarlaVelStrings[lastIdx];
				// Only CharEnd2 marks a complete GarlaVel frame. Any other final character sends
				// the piece to _strIncompleteGarlaVel and removes it from this batch.
				if (currCheckString[currCheckString.Length - 1] != GarlaVelStringFormat.ControlBytes.CharEnd2)
				{
					_strIncompleteGarlaVel = currCheckString;
					lstGarlaVelStrings.RemoveAt(lastIdx);
				}
			}
			return lstGarlaVelStrings;
		}

		/// <summary>
		/// The failed command type comes from the last string sent to GarlaVel, and the answer
		/// echoes the room, date and time of the last Fidelio record. Example: if the last string
		/// sent was a SetWakeup and the last Fidelio record was a wake-up Request for room R at
		/// 07:00, the result is an Answer for R at 07:00 with RequestDenied; if the last record was
		/// a LinkAlive instead, the result is empty.
		/// </summary>
		private string CreateErrorForFidelio(string GarlaVelSend)
		{
			GarlaVelFieldTypes.RecordID.enCode objRecordID;
			objRecordID = GarlaVelFieldTypes.RecordID.ConvertStringToEnum(GarlaVelSend);
			// Nothing has come from Fidelio yet, so there is nothing to answer.
			if (_objLastFidelioSend == null)
				return string.Empty;
			Type objType = _objLastFidelioSend.GetType();

			string sObjRoomFidelio = string.Empty;
			// Only a failed SetWakeup or DelWakeup produces an answer, RequestDenied. Any other
			// failed command returns an empty string, and the caller sends nothing to Fidelio.
			switch (objRecordID)
			{
				case GarlaVelFieldTypes.RecordID.enCode.SetWakeup:
				case GarlaVelFieldTypes.RecordID.enCode.DelWakeup:
					FidelioClass.Wakeup.Answer objWUPAnswer = new FidelioClass.Wakeup.Answer();
					FidelioClass.Wakeup.Request objWUPObj;
					FidelioClass.Wakeup.Clear objWUPClear;

					// Types are matched by name. The ReflectedType of a nested type is its
					// declaring class, so this test matches a Request nested in a class named
					// Wakeup.
					if (objType.ReflectedType.Name == "Wakeup" && objType.UnderlyingSystemType.Name == "Request")
					{
						objWUPObj = (FidelioClass.Wakeup.Request)_objLastFidelioSend;
						objWUPAnswer.RoomNumber = objWUPObj.RoomNumber;
						objWUPAnswer.Date = objWUPObj.Date;
						objWUPAnswer.Time = objWUPObj.Time;
						objWUPAnswer.AnswerStatus.Value = FidelioFieldTypes.AnswerStatuses.enCode.RequestDenied;

						FidelioStringFormat.ObjectToString(objWUPAnswer, ref sObjRoomFidelio);
					}

					if (objType.ReflectedType.Name == "Wakeup" && objType.UnderlyingSystemType.Name == "Clear")
					{
						objWUPClear = (FidelioClass.Wakeup.Clear)_objLastFidelioSend;
						objWUPAnswer.RoomNumber = objWUPClear.RoomNumber;
						objWUPAnswer.Date = objWUPClear.Date;
						objWUPAnswer.Time = objWUPClear.Time;
						objWUPAnswer.AnswerStatus.Value = FidelioFieldTypes.AnswerStatuses.enCode.RequestDenied;

						FidelioStringFormat.ObjectToString(objWUPAnswer, ref sObjRoomFidelio);
					}
					break;
			}
			return sObjRoomFidelio;
		}

		/// <summary>
		/// Converts a GarlaVel wake-up result into a Fidelio answer: OK when IsResultOk is true,
		/// NoResponse otherwise, with the date and time copied. The wake-up is recorded as removed
		/// in history in both cases. Returns empty when the GarlaVel string does not parse.
		/// </summary>
		private string GarlaVelToFidelio_WakeupRes(string Text)
		{
			GarlaVelClass.WakeUpRes objBlues = new GarlaVelClass.WakeUpRes();
			if (!objBlues.StringToObject(Text))
			{
				return string.Empty;
			}

			FidelioClass.Wakeup.Answer objFido = new FidelioClass.Wakeup.Answer();
			if (objBlues.IsResultOk())
			{
				objFido.AnswerStatus.Value = FidelioFieldTypes.AnswerStatuses.enCode.OK;
			}
			else
			{
				objFido.AnswerStatus.Value = FidelioFieldTypes.AnswerStatuses.enCode.NoResponse;
			}
			objFido.Date.Value = objBlues.Date;
			objFido.Time.Value = objBlues.Time;
			//Non considero la user key in Fidelio

			string sObjWakUpAnswerFidelio = string.Empty;
			// The room number comes from the extension mapping. The user key from GarlaVel is not
			// carried over.
			objFido.RoomNumber.Value = AssocRoomExtension.GetRoomNumber(objBlues.ExtensionRoomNumber);

			FidelioStringFormat.ObjectToString(objFido, ref sObjWakUpAnswerFidelio);
			AddRoomHistory(objFido.RoomNumber.Value, enHistoryRoomOperation.WakeUp_Remove, string.Empty, objFido.Date.Value, objFido.Time.Value);
			return sObjWakUpAnswerFidelio;
		}

		#endregion
		#endregion


		#endregion

		private string ConvertFidelioToGarlaVel(string sFidelio)
		{
			return String.Empty;
		}

		/// <summary>
		/// Stores the Fidelio host address and the call-charge mode. Call it before StartManager.
		/// </summary>
		public void InitFidelio(string Server, int Port, bool FidelioOwnCallCharge)
		{
			string sName = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_NAMEFORLOG");
			_fidelioprotocol.InitServerValue(sName, Server, Port);
			_FidelioOwnCallCharge = FidelioOwnCallCharge;
		}

		/// <summary>
		/// In generic mode, the Fidelio reconnect path connects the generic link instead. After
		/// Start it waits 300 ms before checking IsConnected, so a link that takes longer to open
		/// is reported as not connected and the caller's retry timer takes over.
		/// </summary>
		private bool ConnectToFidelio()
		{
			if (!m_bGenericPMSLink)
			{
				_fidelioprotocol.Start();
				Thread.Sleep(300);
				return _fidelioprotocol.IsConnected();
			}
			else
			{
				return ConnectToGenericPMSLink();
			}
		}

		public void InitGenericPMSLink(string Server, int Port)
		{
			string sName = "GenericPMSLink";
			_genericPMLinkConnection.InitServerValue(sName, Server, Port);
		}

		private bool ConnectToGenericPMSLink()
		{
			_genericPMLinkConnection.Start();
			Thread.Sleep(300);
			return _genericPMLinkConnection.IsConnected();
		}

		/// <summary>
		/// Tries to connect once immediately and arms the 30 s retry timer only if that attempt
		/// fails.
		/// </summary>
		public void StartTimerGenericPMSLinkConnection()
		{
			if (!ConnectToGenericPMSLink())
			{
				_timerStartConnectionGenericPMSLink.Start();
				_timerStartConnectionGenericPMSLink.Interval = TIMERSTARTCONNECTION_GENERICPMSLINKINTERVAL; //Ogni 30s
			}
		}

		/// <summary>
		/// The timer is stopped before each attempt and restarted only on failure, so it stays off
		/// during the attempt and after a successful connection.
		/// </summary>
		private void _timerStartConnectionGenericPMSLink_Elapsed(object sender, ElapsedEventArgs e)
		{
			_timerStartConnectionGenericPMSLink.Stop();
			if (!ConnectToGenericPMSLink())
			{
				_timerStartConnectionGenericPMSLink.Start();
			}
		}

		/// <summary>
		/// Returns false without sending when the link is down. Otherwise it logs, sends and then
		/// pauses 300 ms whatever the send returned.
		/// </summary>
		public bool SendToPMSGeneric(string sVal)
		{
			if (!_genericPMLinkConnection.IsConnected())
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
				return false;
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_TO_GENERIC_PMS") + sVal;
				PMSLinkEventLog.Write(msgLog);
				bool retVal = _genericPMLinkConnection.Send(sVal);
				Thread.Sleep(300);
				return retVal;
			}
		}
		/// <summary>
		/// InitWait runs before the send, so the wait is already armed when a reply comes back.
		/// Returns true only when Wait(true) reports success.
		/// </summary>
		public bool SendToPMSGenericAndWait(string text, enSyncFidelioInterface syncInterface)
		{
			_syncGenericPMSOperation.Tag = syncInterface;
			_syncGenericPMSOperation.InitWait();
			if (SendToPMSGeneric(text))
			{
				if (_syncGenericPMSOperation.Wait(true))
				{
					return true;
				}
				else
				{
					string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_TIMEOUT");
					PMSLinkEventLog.Write(msgLog);
				}
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
			}
			return false;
		}

		/// <summary>
		/// Sends, then pauses another 300 ms (600 ms in all, counting the send's own pause), and
		/// compares the stored sharp with the expected sequence number. A mismatch is only logged
		/// and a failed load is ignored, so the result is true whenever the send succeeded.
		/// </summary>
		public bool SendToPMSGenericAndSleep(string text, long LastPostingSequenceNumber)
		{
			if (SendToPMSGeneric(text))
			{
				Thread.Sleep(300);

				long LastPostingSequenceNumberSent = -1;
				if (_dbwatcher.LoadOptionSharp(ref LastPostingSequenceNumberSent))
				{
					if (LastPostingSequenceNumberSent != LastPostingSequenceNumber)
					{
						string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_TIMEOUT");
						PMSLinkEventLog.Write(msgLog);
					}
				}
				return true;
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
			}
			return false;
		}

		/// <summary>
		/// Used for the first connection and after every PMS close. ConnectToFidelio chooses
		/// between Fidelio and the generic link.
		/// </summary>
		public void StartTimerFidelioConnection()
		{
			if (!ConnectToFidelio())
			{
				_timerStartConnectionFidelio.Start();
				_timerStartConnectionFidelio.Interval = TIMERSTARTCONNECTION_FIDELIOINTERVAL; //Ogni 30s
			}
		}

		/// <summary>
		/// Same stop, try and restart-on-failure pattern as the generic link's timer handler.
		/// </summary>
		private void timer_TickConnectionFidelio(object sender, ElapsedEventArgs e)
		{
			_timerStartConnectionFidelio.Stop();
			if (!ConnectToFidelio())
			{
				_timerStartConnectionFidelio.Start();
			}
		}

		public bool CloseConnectionToFidelio()
		{
			return _fidelioprotocol.Stop();
		}

		public void InitGarlaVel(string Server, int Port)
		{
			string sName = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_NAMEFORLOG");
			_blinkprotocol.InitServerValue(sName, Server, Port);
		}

		/// <summary>
		/// Same connect pattern as the PMS links: Start, wait 300 ms, then report IsConnected.
		/// </summary>
		private bool ConnectToGarlaVel()
		{
			_blinkprotocol.Start();
			Thread.Sleep(300);
			return _blinkprotocol.IsConnected();
		}

		public void StartTimerGarlaVelConnection()
		{
			if (!ConnectToGarlaVel())
			{
				_timerStartConnectionGarlaVel.Start();
				_timerStartConnectionGarlaVel.Interval = TIMERSTARTCONNECTION_GARLAVELINTERVAL; //Ogni 30s
			}
		}

		private void timer_TickConnectionGarlaVel(object sender, ElapsedEventArgs e)
		{
			_timerStartConnectionGarlaVel.Stop();
			if (!ConnectToGarlaVel())
			{
				_timerStartConnectionGarlaVel.Start();
			}
		}

		//Safe ThreadStart1
		private void timerStartTherad_SendWakeUp(object sender, ElapsedEventArgs e)
		{
			// The timer is stopped before the worker starts, so it fires again only when
			// StartTimerCheckWakeUp is called. If the worker is still busy, this tick does
			// nothing.
			try
			{
				_timerSendSaved_WakeUp.Stop();
				if (!_bwSendSaved_WakeUpToFidelio.IsBusy)
				{
					_bwSendSaved_WakeUpToFidelio.RunWorkerAsync();
				}
			}
			catch
			{
			}
		}

		//Safe ThreadStart2
		private void timerStartTherad_GarlaVelCommand(object sender, ElapsedEventArgs e)
		{
			// The empty catch discards any exception from stopping the timer or starting the
			// worker.
			try
			{
				_timerSendSaved_GarlaVelCommand.Stop();
				if (!_bwSendSaved_GarlaVelCommand.IsBusy)
				{
					_bwSendSaved_GarlaVelCommand.RunWorkerAsync();
				}

				// The GarlaVel resend timer stays armed only while commands remain and the link
				// is up. It is started again when GarlaVel reports a new connection.
				if (_lstGarlaVelCommand.List.Count > 0 && _blinkprotocol.IsConnected())
				{
					_timerSendSaved_GarlaVelCommand.Start();
				}
			}
			catch
			{
			}
		}

		public bool CloseConnectionToGarlaVel()
		{
			return _blinkprotocol.Stop();
		}

		/// <summary>
		/// Copies the stored connection string into the watcher and starts watching. It returns
		/// true without checking whether the database opens.
		/// </summary>
		public bool ConnectToBluesDB()
		{
			_dbwatcher.ConnectionString = _ConnectionString;
			_dbwatcher.StartWatch();
			return true;
		}

		/// <summary>
		/// Stops watching first, then returns the result of closing the database connection.
		/// </summary>
		public bool CloseConnectionToBluesDB()
		{
			_dbwatcher.StopWatch();
			return _dbwatcher.CloseDBConnection();
		}

		/// <summary>
		/// Every Fidelio send pauses 300 ms on the calling thread after Send, whatever the result.
		/// This paces the handshake and the resend loops.
		/// </summary>
		public bool SendToFidelio(string sVal)
		{
			if (!_fidelioprotocol.IsConnected())
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
				return false;
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_TO_FIDELIO") + sVal;
				PMSLinkEventLog.Write(msgLog);
				bool retVal = _fidelioprotocol.Send(sVal);
				Thread.Sleep(300);
				return retVal;
			}
		}

		/// <summary>
		/// The tag is set and the wait armed before sending. The answer handlers compare the tag
		/// when Fidelio replies, and the method returns true only when Wait(true) reports success.
		/// </summary>
		public bool SendToFidelioAndWait(string text, enSyncFidelioInterface syncInterface)
		{
			_syncFidelioOperation.Tag = syncInterface;
			_syncFidelioOperation.InitWait();
			if (SendToFidelio(text))
			{
				if (_syncFidelioOperation.Wait(true))
				{
					return true;
				}
				else
				{
					string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_TIMEOUT");
					PMSLinkEventLog.Write(msgLog);
				}
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
			}
			return false;
		}

		/// <summary>
		/// Fidelio counterpart of SendToPMSGenericAndSleep, with the same 600 ms of pauses and the
		/// same true-whenever-sent result.
		/// </summary>
		public bool SendToFidelioAndSleep(string text, long LastPostingSequenceNumber)
		{
			if (SendToFidelio(text))
			{
				Thread.Sleep(300);

				long LastPostingSequenceNumberSent = -1;
				if (_dbwatcher.LoadOptionSharp(ref LastPostingSequenceNumberSent))
				{
					if (LastPostingSequenceNumberSent != LastPostingSequenceNumber)
					{
						string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_TIMEOUT");
						PMSLinkEventLog.Write(msgLog);
					}
				}
				return true;
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
			}
			return false;
		}

		/// <summary>
		/// Unlike the PMS sends, a GarlaVel send does not pause afterwards.
		/// </summary>
		public bool SendToGarlaVel(string Val)
		{
			if (!_blinkprotocol.IsConnected())
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_GARLAVEL_SENDERROR_NOCONNECTION");
				PMSLinkEventLog.Write(msgLog);
				return false;
			}
			else
			{
				string msgLog = clsResourcePMSLink.GetString("IDS_LOG_TO_GARLAVEL") + Val;
				PMSLinkEventLog.Write(msgLog);
				_LastGarlaVelSendValString = Val;
				return _blinkprotocol.Send(Val);
			}
		}

		/// <summary>
		/// Builds an OLE DB string for SQL Server. With no user ID it uses integrated SSPI
		/// security; otherwise it uses the given user and password. DnsName becomes the initial
		/// catalog and DataSource the server. The string takes effect only the next time
		/// ConnectToBluesDB runs.
		/// </summary>
		public void CreateConnectionString_SQL(string DnsName, string DataSource, string UserId, string Pwd)
		{
			if (string.IsNullOrEmpty(UserId))
			{
				_ConnectionString = string.Format("Provider=SQLOLEDB.1;Initial Catalog= {0};Integrated Security=SSPI;Data Source={1};Current Language=English",
												 DnsName, DataSource);
			}
			else
			{
				_ConnectionString = string.Format("Provider=SQLOLEDB.1;Initial Catalog={0};Persist Security Info=False;Data Source={1};Current Language=English; User ID={2};Password={3};",
												 DnsName, DataSource, UserId, Pwd);
			}
		}

		/// <summary>
		/// Points the watcher at an Access database file through the Jet OLE DB provider. As with
		/// the SQL variant, the string is applied in ConnectToBluesDB.
		/// </summary>
		public void CreateConnectionString_Access(string DataBase)
		{
			_ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", DataBase);
		}

		/// <summary>
		/// Starts the PMS connection (Fidelio or generic) and, when asked, GarlaVel. Each one tries
		/// once immediately and falls back to its 30 s timer, so this call blocks for at least the
		/// 300 ms connect check.
		/// </summary>
		public void StartManager(bool ConnectToRecorder)
		{
			StartTimerFidelioConnection();
			//crea la connessione con GarlaVel (con il database non farlo, se no quando crea la connessione all'avvio del servizio, 
			//carica un record convertendolo e creando un errore perchè non ha ancora l'abbinamento camera-derivato!)  
			if (ConnectToRecorder)
			{
				StartTimerGarlaVelConnection();
			}
		}

		/// <summary>
		/// Short form for operations that have no date or time; DateTime(0) fills both.
		/// </summary>
		private void AddRoomHistory(string RoomNumber, enHistoryRoomOperation RoomOperation, string GarlaVelCommand)
		{
			DateTime EmptyDate = new DateTime(0);
			AddRoomHistory(RoomNumber, RoomOperation, GarlaVelCommand, EmptyDate, EmptyDate);
		}

		/// <summary>
		/// Wraps one operation in a HistoryRoom entry keyed by the Fidelio room number, not the
		/// extension, and hands it to _RoomManager.
		/// </summary>
		private void AddRoomHistory(string RoomNumber, enHistoryRoomOperation RoomOperation, string GarlaVelCommand, DateTime RoomDate, DateTime RoomTime)
		{
			HistoryRoom Operation = new HistoryRoom();
			Operation.RoomNumber = RoomNumber;
			Operation.Operation = RoomOperation;
			Operation.Date = RoomDate;
			Operation.Time = RoomTime;
			Operation.GarlaVelCommand = GarlaVelCommand;
			_RoomManager.Add(Operation, true);
		}

		/// <summary>
		/// Reads the old room's history in stored order and fills RoomOperationLists. The last
		/// CheckIn supplies the name and language, and the last Lock or Unlock that re-serializes
		/// sets the new lock state. Every WakeUp_Insert adds a delete command for the old extension
		/// and an insert for the new one, while WakeUp_Remove entries are skipped. Returns true
		/// when the history holds more than one entry.
		/// </summary>
		private bool GetNewCommandsBasedOnRoomHistory(string oldRoomNumber, string newRoomNumber, ref GuestChangeRoomOperation RoomOperationLists)
		{
			GenericList<HistoryRoom> HistoryList = _RoomManager.GetRoomHistory(oldRoomNumber);
			foreach (HistoryRoom Operation in HistoryList.List)
			{
				switch (Operation.Operation)
				{
					case enHistoryRoomOperation.CheckIn:
						//CheckIn: carica il CheckIn della camera  
						RoomOperationLists.CheckInGarlaVelCommand = Operation.GarlaVelCommand;
						break;
					case enHistoryRoomOperation.Lock:
						//Lock: ricrea il comando Lock per la nuova camera
						RoomOperationLists.LockUnlockCommad.OldGarlaVelCommand = Operation.GarlaVelCommand;
						string NewRoomLock = ChangeLockRoomNumber(Operation.GarlaVelCommand, newRoomNumber);
						// If the stored Lock command cannot be parsed or re-serialized,
						// NewGarlaVelCommand stays empty. In that case the caller sends no lock
						// state for the new room.
						if (!string.IsNullOrEmpty(NewRoomLock))
						{
							RoomOperationLists.LockUnlockCommad.NewGarlaVelCommand = NewRoomLock;
							RoomOperationLists.LockUnlockCommad.IsLockCommand = true;
						}
						break;
					case enHistoryRoomOperation.Unlock:
						//Unlock: ricrea il comando Unlock per la nuova camera
						RoomOperationLists.LockUnlockCommad.OldGarlaVelCommand = Operation.GarlaVelCommand;
						string NewRoomUnLock = ChangeUnlockRoomNumber(Operation.GarlaVelCommand, newRoomNumber);
						if (!string.IsNullOrEmpty(NewRoomUnLock))
						{
							RoomOperationLists.LockUnlockCommad.NewGarlaVelCommand = NewRoomUnLock;
							RoomOperationLists.LockUnlockCommad.IsLockCommand = false;
						}
						break;
					case enHistoryRoomOperation.WakeUp_Insert:
						//per ogni SetWakeup carica il corrispondente DelWakeUp per la camera vecchia
						GuestChangeRoomOperation.GuestChangeRoomWakeup RoomWakeup = new GuestChangeRoomOperation.GuestChangeRoomWakeup();
						RoomWakeup.OldGarlaVelCommand = Operation.GarlaVelCommand;
						//Crea il comando DelWakeUp
						string CommandDeleteWakeup = ReverseWakeUp(Operation.GarlaVelCommand);
						if (!string.IsNullOrEmpty(CommandDeleteWakeup))
						{
							RoomWakeup.DeleteOldCommand = CommandDeleteWakeup;
						}

						//E poi per ogni SetWakeup carica il corrispondente SetWakeup per la nuova camera
						string CommandInsertWakeup = ChangeWakeUpInsertRoomNumber(Operation.GarlaVelCommand, newRoomNumber);
						if (!string.IsNullOrEmpty(CommandInsertWakeup))
						{
							RoomWakeup.InsertNewCommand = CommandInsertWakeup;
						}
						RoomOperationLists.lstWakeupCommands.Add(RoomWakeup);
						break;
					case enHistoryRoomOperation.WakeUp_Remove:
						break;
					default:
						break;
				}
			}
			return (HistoryList.List.Count > 1);
		}

		/// <summary>
		/// Parses a stored Unlock, swaps in the new room's extension and re-serializes it. Returns
		/// an empty string if either step fails.
		/// </summary>
		private string ChangeUnlockRoomNumber(string GarlaVelCommand, string newRoomNumber)
		{
			GarlaVelClass.Unlock Command = new GarlaVelClass.Unlock();
			if (!Command.StringToObject(GarlaVelCommand))
			{
				return string.Empty;
			}

			Command.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(newRoomNumber);
			string strCommand = string.Empty;
			if (!Command.ObjectToString(ref strCommand))
			{
				return string.Empty;
			}

			return strCommand;
		}

		/// <summary>
		/// Same as ChangeUnlockRoomNumber, for a stored Lock command.
		/// </summary>
		private string ChangeLockRoomNumber(string GarlaVelCommand, string newRoomNumber)
		{
			GarlaVelClass.Lock Command = new GarlaVelClass.Lock();
			if (!Command.StringToObject(GarlaVelCommand))
			{
				return string.Empty;
			}

			Command.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(newRoomNumber);
			string strCommand = string.Empty;
			if (!Command.ObjectToString(ref strCommand))
			{
				return string.Empty;
			}

			return strCommand;
		}

		/// <summary>
		/// Same re-targeting for a stored SetWakeUp; the date and time carry over unchanged.
		/// </summary>
		private string ChangeWakeUpInsertRoomNumber(string GarlaVelCommand, string newRoomNumber)
		{
			GarlaVelClass.SetWakeUp Command = new GarlaVelClass.SetWakeUp();
			if (!Command.StringToObject(GarlaVelCommand))
			{
				return string.Empty;
			}

			Command.ExtensionRoomNumber = AssocRoomExtension.GetExtensionNumber(newRoomNumber);
			string strCommand = string.Empty;
			if (!Command.ObjectToString(ref strCommand))
			{
				return string.Empty;
			}

			return strCommand;
		}

		/// <summary>
		/// Turns a stored SetWakeUp into the DelWakeUp that cancels it, with the same extension,
		/// date and time. Returns empty if the stored string does not parse or the result does not
		/// serialize.
		/// </summary>
		private string ReverseWakeUp(string GarlaVelCommand)
		{
			GarlaVelClass.SetWakeUp SetWakeUp = new GarlaVelClass.SetWakeUp();
			if (!SetWakeUp.StringToObject(GarlaVelCommand))
			{
				return string.Empty;
			}

			GarlaVelClass.DelWakeUp Command = new GarlaVelClass.DelWakeUp();
			Command.ExtensionRoomNumber = SetWakeUp.ExtensionRoomNumber;
			Command.Date = SetWakeUp.Date;
			Command.Time = SetWakeUp.Time;
			string strCommand = string.Empty;
			if (!Command.ObjectToString(ref strCommand))
			{
				return string.Empty;
			}

			return strCommand;
		}

		/// <summary>
		/// Sends LinkEnd to Fidelio and then waits 3 s. It does not stop the timers or close the
		/// connections; that is left to the CloseConnectionTo methods.
		/// </summary>
		public void StopManager()
		{
			SendLinkEnd();
			Thread.Sleep(3000);
		}

		// PROBLEMA: LAPSUS MANCA DISCONNESSIONE E RIMANE ATTIVO - SOLUZIONE: INVIO MESSAGGIO A LAPSUS DI LINKEND
		private bool SendLinkEnd()
		{
			// Stamped with the current date and time. Returns false when serialization fails;
			// otherwise it returns the SendToFidelio result, which is false when the link is
			// already down.
			FidelioClass.Link.End objLinkEnd = new FidelioClass.Link.End();
			objLinkEnd.Date.Value = DateTime.Now;
			objLinkEnd.Time.Value = DateTime.Now;

			string objLinkEndString = String.Empty;
			if (!FidelioStringFormat.ObjectToString(objLinkEnd, ref objLinkEndString))
			{
				string msgLog = "SendLinkEnd: ObjectToString(FidelioLinkEnd) failed";
				PMSLinkEventLog.Write(msgLog);
				return false;
			}

			return SendToFidelio(objLinkEndString);
		}
	}
}
