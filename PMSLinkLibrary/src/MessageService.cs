/*
 * Carries numeric status codes with optional text from a producer to its subscribers:
 * MessageService raises NewEventMessage with a myMessage. Handlers run synchronously on the
 * caller's thread, in the order they subscribed. With no handler attached, the message is dropped
 * and not kept.
 */
namespace PMSLinkLibrary
{
    public delegate void MessageDelegate(myMessage message);
    public class myMessage
    {
        int _Code;
        string _Text;
        public int Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }
        public myMessage(int code, string text)
        {
            _Code = code;
            _Text = text;
        }
        /// <summary>
        /// This overload sets Text to string.Empty. The two-argument constructor stores whatever
        /// text it is given, including null.
        /// </summary>
        public myMessage(int code)
            : this(code, string.Empty)
        { }
    }

    public class MessageService
    {
        public event MessageDelegate NewEventMessage;
      
        public void SendMessage(int code,string text)
        {
            if (NewEventMessage != null)
                NewEventMessage (new myMessage(code,text));
        }
        public void SendMessage(int code)
        {
            SendMessage(code, string .Empty);
        }
        /// <summary>
        /// Passes the caller's instance on as is, so every handler receives the same object and can
        /// see changes made by earlier handlers.
        /// </summary>
        public void SendMessage(myMessage message)
        {
            if (NewEventMessage != null)
                NewEventMessage(message);
        }
    }
}
