namespace Net
{
    /// <summary>
    /// An incoming message, handed to the handler registered for its action id.
    /// </summary>
    public class ResponseMsgBase
    {
        private int m_actionId;

        public ResponseMsgBase(int actionId)
        {
            m_actionId = actionId;
        }

        public int getActionId()
        {
            return m_actionId;
        }
    }
}
