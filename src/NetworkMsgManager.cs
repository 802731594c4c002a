/*
 * Queues network traffic and dispatches it from Update. sendMsg puts each request on a socket or
 * HTTP queue by its type. Update pumps NetManager every frame and, on even frames, hands queued
 * responses to the handler registered for their action id through RegParseFun, then sends queued
 * requests through NetManager. HeartLoop, started in Awake, runs every m_HeartLoopDis seconds in
 * the main scene, counting heartbeats and reconnect time and calling ReConnect once m_LiftNum has
 * run out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Net;
using Util;

public class NetworkMsgManager : MonoBehaviour
{
    [HideInInspector]
    public delegate void ParseCommand(ResponseMsgBase msgBase);
    public int m_sceneInd;
    /// <summary>
    /// There is one handler per action id; a new registration replaces the old one.
    /// </summary>
    private Dictionary<int, ParseCommand> m_parser = new Dictionary<int, ParseCommand>();
    private List<RequestMsgBase> m_listSendMsg = new List<RequestMsgBase>();
    private List<RequestMsgBase> m_listHttpSendMsg = new List<RequestMsgBase>();
    private List<ResponseMsgBase> m_listRecMsg = new List<ResponseMsgBase>();

    /// <summary>
    /// HeartLoop calls ReConnect once m_LiftNum reaches 0 or less; HeartRec raises it by one per
    /// matching reply, up to m_LiftNumMax.
    /// </summary>
    public int m_LiftNumMax = 5;
    public int m_LiftNum = 5;
    public bool m_isLogout;
    public long m_HeartCount = 0;
    public bool m_IsReconnect;
    public long m_ReconnectTime = 0;
    /// <summary>
    /// This is counted in HeartLoop ticks; when the count reaches it, HeartLoop sets
    /// NetManager.m_isBackLogin.
    /// </summary>
    public long m_ReconnectTimeMax = 20;
    public long m_HeartSendIndex = 0;
    public int m_HeartLoopDis = 1;
    private void Awake()
    {
        // The first call comes after 5 seconds, then every m_HeartLoopDis seconds; the field is
        // read only here, so changing it later does not alter the rate.
        InvokeRepeating("HeartLoop", 5, m_HeartLoopDis);
    }
    private void checkInit()
    {
        NetManager.Instance.Init();
        NetManager.Instance.SendConnect();
    }
    void Start()
    {
    }
    private static NetworkMsgManager myInstance;
    void OnDisable()
    {
        Debug.LogError("NetworkMsgManager OnDisable:");
    }
    void OnEnable()
    {
        Debug.LogError("NetworkMsgManager OnEnabled:");
    }
    void OnDestroy()
    {
        Singleton<NetManager>.Instance.OnRemove();
        myInstance = null;

    }
    public static NetworkMsgManager Instance
    {
        get
        {
            // The scene is searched on first use and again after OnDestroy clears the cache; the
            // result is null if no object has this component.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(NetworkMsgManager)) as NetworkMsgManager;
            }
            return myInstance;
        }
    }
    void Update()
    {
        Singleton<NetManager>.Instance.OnUpdate();
        // Queues are drained only on even frames, while NetManager still updates every frame.
        if (Time.frameCount % 2 != 0)
        {
            return;
        }
        int loop = 0;
        while (m_listRecMsg.Count > 0)
        {
            loop++;
            // The check runs after the increment, so at most 19 messages leave the queue per call;
            // with 30 queued, 11 remain for the next even frame.
            if (loop >= 20)
            {
                break;
            }
            try
            {
                if (m_listRecMsg[0] != null)
                {
                    DistributedResponse(m_listRecMsg[0]);
                }
                else
                {
                    Debug.LogError("DistributedResponse null");
                }
            }
            catch (System.Exception)
            {
                Debug.LogError("DistributedResponse error" + m_listRecMsg[0].getActionId());
            }
            // Removal comes after the try, so a message whose handler throws is dropped rather
            // than retried each frame.
            m_listRecMsg.RemoveAt(0);
        }

        loop = 0;
        // Socket requests are sent only while connected, and HTTP requests only while the socket
        // is not connected.
        if (Singleton<NetManager>.Instance.IsConnected())
        {
            while (m_listSendMsg.Count > 0)
            {
                loop++;
                if (loop >= 20)
                {
                    break;
                }
                try
                {
                    if (m_listSendMsg[0] != null)
                    {
                        ParseRequest(m_listSendMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("ParseRequest error" + m_listSendMsg[0].getActionId());
                }
                m_listSendMsg.RemoveAt(0);
            }
        }
        else
        {
            //http
            while (m_listHttpSendMsg.Count > 0)
            {
                loop++;
                if (loop >= 20)
                {
                    break;
                }
                try
                {
                    if (m_listHttpSendMsg[0] != null)
                    {
                        ParseRequest(m_listHttpSendMsg[0]);
                    }
                    else
                    {
                        Debug.LogError("ParseRequest null");
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("ParseRequest error" + m_listHttpSendMsg[0].getActionId());
                }
                m_listHttpSendMsg.RemoveAt(0);
            }
        }
    }
    public void clear()
    {
        m_listRecMsg.Clear();
        m_listSendMsg.Clear();
        m_listHttpSendMsg.Clear();
    }
    public void DistributedResponse(ResponseMsgBase msgBase)
    {
        int tmpId = msgBase.getActionId();
        // Keepalive replies stop here and never reach a handler.
        if (tmpId == (int)OpCode.KEEPALIVE)
        {
            return;
        }
        // An id with no handler, or with a null one, is ignored without a log.
        if (m_parser.ContainsKey(tmpId))
        {
            ParseCommand tmpFun = m_parser[tmpId];
            if (tmpFun != null)
                tmpFun(msgBase);
        }
    }
    public void ParseRequest(RequestMsgBase msgBase)
    {
        if (msgBase != null)
        {
            NetManager.Instance.SendMessage(msgBase);
        }
    }
    public void recMsg(int tmpId, object proto)
    {
        Debug.LogError("recMsg:" + tmpId);
    }
    public void sendMsg(RequestMsgBase requestBase)
    {
        Debug.LogError("sendMsg:" + requestBase.getActionId());
        if (requestBase.getType() == RequestMsgBase.HTTP_REQUEST_ACTION)
        {
            m_listHttpSendMsg.Add(requestBase);
        }
        else
        {
            m_listSendMsg.Add(requestBase);
        }
    }
    public bool RegParseFun(ParseCommand parse_fun, int actionId)
    {
        if (m_parser.ContainsKey(actionId))
        {
            m_parser.Remove(actionId);
        }
        m_parser[actionId] = parse_fun;

        return true;
    }
    /// <summary>
    /// 解除注册消息处理
    /// </summary>
    /// <param name="actionId"></param>
    public void DetachParseFun(int actionId)
    {
        if (m_parser.ContainsKey(actionId))
        {
            m_parser[actionId] = null;
            m_parser.Remove(actionId);
        }
    }



    /// <summary>
    /// Reconnecting is allowed only outside the login scene and before logout.
    /// </summary>
    private bool canReconnect()
    {
        bool b = false;
        if(m_sceneInd != (int)AppConst.SceneEnum.login && !m_isLogout)
        {
            b = true;
        }
        return b;
    }
    public void ReConnect()
    {

        if (!canReconnect())
        {
            return;
        }
        // m_IsReconnect stays true until Reset, so repeated calls during a reconnect do nothing.
        if (m_IsReconnect)
        {
            return;
        }
        // Clearing drops every pending request and response, so nothing queued before the drop is
        // sent after reconnecting.
        clear();

        NetManager.Instance.ReConnect();

        m_IsReconnect = true;
    }
    public void Reset()
    {
      NetManager.Instance.m_isBackLogin = false;
        m_LiftNum = 5;
        m_HeartCount = 0;
        m_HeartSendIndex = 0;
        m_IsReconnect = false;
        m_ReconnectTime = 0;
    }
    public void ConnectTimeOut()
    {
        try
        {
            // If the connection check itself throws, the catch still forces a disconnect.
            if (!NetManager.Instance.IsConnected())
            {
                NetManager.Instance.OnDisConnect();
            }
        }
        catch (Exception)
        {
            NetManager.Instance.OnDisConnect();
        }
    }
    #region 流程控制相关
    public void startLogin()
    {
        // Queues are cleared before init so that nothing from an earlier session is sent on the
        // new connection.
        clear();
        checkInit();
    }
    public void startLoginWeChat(string code)
    {
        checkInit();


    }

    #endregion
    private void sendHeart()
    {
        m_HeartSendIndex++;
        
    }
    private void HeartLoop()
    {
        if (m_sceneInd != (int)AppConst.SceneEnum.main)
        {
            return;
        }
        if (m_IsReconnect)
        {
            m_ReconnectTime++;
            if (m_ReconnectTime >= m_ReconnectTimeMax)
            {
                m_ReconnectTime = m_ReconnectTimeMax;
                NetManager.Instance.m_isBackLogin = true;
            }
        }
        // Counts 0, 1 and 2 send, skip and send, giving one heartbeat every two ticks.
        if (m_HeartCount % 2 == 0)
        {
            sendHeart();
        }
        m_HeartCount++;

        
        // No reconnect starts while one is already running or once m_isBackLogin is set.
        if (m_LiftNum <= 0 && !NetManager.Instance.m_isBackLogin && !m_IsReconnect)
        {

                ReConnect();
        }
    }

    private void HeartRec(long index)
    {
        // Only a reply to the latest heartbeat counts; a reply carrying an older index leaves
        // m_LiftNum unchanged.
        if (m_HeartSendIndex == index)
        {
            m_LiftNum++;
            if (m_LiftNum > m_LiftNumMax)
            {
                m_LiftNum = m_LiftNumMax;
            }
        }
    }
}
