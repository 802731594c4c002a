namespace Net
{
    /// <summary>
    /// An outgoing message: its action id, and its type, which picks the socket or the HTTP queue.
    /// </summary>
    public class RequestMsgBase
    {
        public const int HTTP_REQUEST_ACTION = 1;

        private int m_actionId;
        private int m_type;

        public RequestMsgBase(int actionId, int type)
        {
            m_actionId = actionId;
            m_type = type;
        }

        public int getActionId()
        {
            return m_actionId;
        }

        public int getType()
        {
            return m_type;
        }
    }
}
