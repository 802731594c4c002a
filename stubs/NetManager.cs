using UnityEngine;
using Util;

namespace Net
{
    /// <summary>
    /// Stand-in for the connection to the game's server, which is not here: it keeps only the
    /// connection state and logs what it would send.
    /// </summary>
    public class NetManager : Singleton<NetManager>
    {
        public bool m_isBackLogin;
        private bool m_connected;

        public new void Init()
        {
            m_connected = false;
        }

        public void SendConnect()
        {
            m_connected = true;
        }

        public bool IsConnected()
        {
            return m_connected;
        }

        public void SendMessage(RequestMsgBase msg)
        {
            Debug.Log("[net] send " + msg.getActionId());
        }

        public void OnUpdate()
        {
        }

        public void ReConnect()
        {
            m_connected = true;
        }

        public void OnDisConnect()
        {
            m_connected = false;
        }

        public void OnRemove()
        {
            m_connected = false;
        }
    }
}
