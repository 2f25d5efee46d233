namespace PMSLinkLibrary
{
    /// <summary>
    /// La classe, con l'aiuto della classe di funzionamento dell'invio messaggi all'esterno, permette ai propri figli di comunicare con l'esterno, scrivendo informazioni
    /// di basso livello dell'invio pubblica dei messaggi
    /// La classe dichiara al suo interno la property MessageService che serve appunto per gestire l'invio dei messaggi
    /// </summary>
    public class baseMessageSender
    {
        /// <summary>
        /// Null until SetService is called; SendMessage throws NullReferenceException before that.
        /// </summary>
        private MessageService _messageservice;
        public baseMessageSender()
        {
        }
        /// <summary>
        /// Funzione di supporto a SendMessage per inviare messaggi all'esterno 
        /// </summary>
        /// <param name="code">Codice del messaggio</param>
        /// <param name="text">Testo del messaggio</param>
        public void SendMessage(int code, string text)
        {
            // Every status and data notice from derived classes goes through here, so SetService
            // must be called before any connection is started.
            _messageservice.SendMessage(code, text);
        }
        public void SendMessage(int code)
        {
            _messageservice.SendMessage(code, string.Empty);
        }
        public void SetService(MessageService ms)
        {
            _messageservice = ms;
        }
    }
}
