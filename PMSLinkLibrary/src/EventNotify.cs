using System;
using System.Threading;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Utilizzata per sincronizzare le risposte alle richieste inviate all'interfaccia dello strumento
    /// </summary>
    internal class EventNotify
    {
        /// <summary>
        /// The event starts unsignaled and is reset after every wait, so a Set that arrives while
        /// no one is waiting is not remembered for the next Wait.
        /// </summary>
        private AutoResetEvent _myResetEvent = new AutoResetEvent(false);

        #region estern

        /// <summary>
        /// Timeout di attesa sincronizzazione, in millisecondi
        /// </summary>
        public int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        /// <summary>
        /// Oggetto per salvare informazioni relative alla comunicazione
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        /// <summary>
        /// Viene messo a true prima di effettuare la richiesta di invio dati e viene messo a false in seguito ad una notifica SetOk O SetError, quando il timeout viene raggiunto
        /// </summary>
        public bool IsWaiting
        {
            get { return _IsWaiting; }
            set { _IsWaiting = value; }
        }

        #endregion estern


        #region intern
        /// <summary>
        /// Default wait of 60000 ms, that is one minute, used by the parameterless constructor.
        /// </summary>
        private const int TIMEOUT_WAITMILLISEC = 60000;
        private bool _Done;
        /// <summary>
        /// Tempo di timeout di attesa in millisecondi
        /// </summary>
        private int _Timeout=-1;
        /// <summary>
        /// Oggetto per memorizzare informazioni di sincronizzazione per le comunicazioni
        /// </summary>
        private object _tag = new object();
        /// <summary>
        /// Alla fine viene messo a false
        /// </summary>
        private bool _IsWaiting;
        #endregion intern
        /// <summary>
        /// Con timeout standard
        /// </summary>
        public EventNotify()
            : this(TIMEOUT_WAITMILLISEC)
        {
        }
        /// <summary>
        /// Con timeout personalizzato
        /// </summary>
        public EventNotify(int timeout)
        {
            _myResetEvent.Reset();
            _Timeout = timeout;
        }

        /// <summary>
        /// Indica che il comando richiedente il dato ha avuto risposta, i dati ricercati sono pronti per essere letti
        /// </summary>
        internal void SetOK()
        {
            // The result is stored before the event is signaled so the waiting thread reads it
            // after waking.
            _Done = true;
            // Without a waiter the event is not signaled; only _Done changes.
            if (_IsWaiting)
            {
                _myResetEvent.Set();
            }
        }
        /// <summary>
        /// Indica che il comando richiedente il dato non ha avuto risposta o comunque non ha dato esito positivo
        /// </summary>
        internal void SetError()
        {
            // Signals the waiter as well, but Wait returns false, the same as a timeout.
            _Done = false;
            if (_IsWaiting)
            {
                _myResetEvent.Set();
            }
        }
        /// <summary>
        /// Prepara il tutto per aspettare uno SetOk o SetError oppure il valore di timeout impostato per questo oggetto
        /// </summary>
        internal void InitWait()
        {
            // Call this before sending the request when the reply can arrive before Wait is
            // entered, then call Wait(true) so the flag is not set again.
            _IsWaiting = true;
            _Done = false;
            // A late SetOK of an earlier wait that timed out may have left the event signaled.
            _myResetEvent.Reset();
        }
        
        /// <summary>
        /// Attende il dato fino a che non ha ricevuto uno SetOk o SetError o fino a che non è raggiunto il timeout
        /// </summary>
        /// <returns></returns>
        internal bool Wait()
        {
            return Wait(false);
        }
        /// <summary>
        /// Attende il dato richiesto fino a che non ha ricevuto uno SetOk o SetError oppure fino a che non ha raggiunto il timeout
        /// </summary>
        /// <param name="bUseInit">Se true non effettua l'InitWait</param>
        /// <returns></returns>
        internal bool Wait(bool bUseInit)
        {
            if (!bUseInit)
            {
                // Setting the flag here, after the request has gone out, leaves a gap in which an
                // early SetOK finds no waiter and is not signaled.
                InitWait();
            }

            try
            {
                // A true result means SetOK or SetError was called; the event is reset at once so
                // the next wait starts unsignaled.
                if (_myResetEvent.WaitOne(_Timeout, true))
                {
                    _myResetEvent.Reset();
                    _IsWaiting = false;
                    return _Done;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in EventNotify: " + ex.Message);
            }

            // Timeout or exception: the waiter is cleared and the event reset, so a late SetOK
            // stores its result but does not signal.
            _IsWaiting = false;
            _myResetEvent.Reset();
            return false; // Operazione in timeout
        }
    }
}
