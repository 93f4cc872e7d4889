/*
 * Queues survey requests and sends them through a TCP byte-stream base client, using protobuf-net
 * and a short message type ID. sendSurvey adds a request to m_sendObjList and starts the
 * connection if needed. A FixedTimer created in Start calls fixedTimerUpdate every half second,
 * and that call sends one queued message while the client is connected. Incoming streams are
 * decoded by type ID in deserializePass and logged in msgProcessPass. OnDestroy clears Instance
 * and destroys the timer's GameObject.
 */
using System.IO;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using ProtoBuf;

using DebugLog_AllPlatform;
using ClientTcp;

public class GameClient : DmClientByteStreamBase
{
    /// <summary>
    /// Only the first Awake sets this. A later instance logs an error and leaves Instance pointing
    /// at the first one.
    /// </summary>
    public static GameClient Instance { get; private set; }
    public static string sm_serIp = "203.0.113.10";
    public static int sm_serPort = 9100;

    private FixedTimer m_fixedTimer = null;

    [SerializeField]
    private Button m_testBtn;
    private bool m_isReconnect = true;

    /// <summary>
    /// Pending requests, each paired with its type ID. fixedTimerUpdate sends them one per tick and
    /// clears the whole list once it holds more than 500.
    /// </summary>
    private List<MsgTypeObject> m_sendObjList = new List<MsgTypeObject>();

    public void testBtn()
    {
        sendSurvey(5, "good game haha !");
    }

    /// <summary>
    /// Fills in the device identifier, the chosen index and free text, then queues the request
    /// without sending it. The type ID stored alongside it lets serializePass choose how to encode
    /// it.
    /// </summary>
    public void sendSurvey(int selID, string otherStr)
    {
        SurveyProto.Gofish_YoulikeReq msgObj = new SurveyProto.Gofish_YoulikeReq();
        msgObj.m_deviceName = SystemInfo.deviceUniqueIdentifier;
        msgObj.m_youlike_index = selID;
        msgObj.m_otherstr = otherStr;
        MsgTypeObject msgObjTP = new MsgTypeObject();
        msgObjTP.m_kObj = msgObj;
        msgObjTP.m_shTypeID = (short)msgObj.m_typeID;
        m_sendObjList.Add(msgObjTP);

        // When already connected nothing else happens here, and the next timer tick sends the
        // request within about half a second.
        if (!isConnected())
        {
            startClient(sm_serIp, sm_serPort);
            return;
        }
    }

    public override void sendMsg(byte[] msg, short typeID)
    {
        if (!isConnected())
        {
            DebugLog.LogWarning("send msg failed because client is not connect");
            return;
        }
        DebugLog.Log("send msg : " + ((SurveyProto.MsgType)typeID).ToString());

        base.sendMsg(msg, typeID);
    }

    /// <summary>
    /// Returns without sending if serializePass gives null, which happens for any type ID that has
    /// no case there.
    /// </summary>
    public void sendMsgObj(object msgObj, short typeID)
    {
        if(!isConnected())
        {
            DebugLog.LogWarning("send msg failed because client is not connect");
            return;
        }
        byte[] data = serializePass(msgObj, typeID);
        if (data == null)
        {
            DebugLog.LogError("serializePass fail");
            return;
        }
        sendMsg(data, typeID);
    }

    public void reconnectSwitch(bool isReconnect)
    {
        m_isReconnect = isReconnect;
    }

    private void Awake()
    {
        if (Instance != null)
        {
            DebugLog.LogError("Instance != null");
            return;
        }

        Instance = this;

    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();

        m_fixedTimer = FixedTimer.CreateFixedTimer(0.5f, fixedTimerUpdate, "fixedTimerUpdate");

        m_testBtn.onClick.AddListener(testBtn);
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    protected override void onConnectPass()
    {

    }

    protected override void onClosePass()
    {

    }

    /// <summary>
    /// The same type ID drives both decoding and dispatch. A null result means deserializePass has
    /// no case for that ID. For e_Gofish_Youlike, a return value of 0 counts as success and
    /// anything else logs the returned info.
    /// </summary>
    protected override void msgProcessPass(MsgTypeByteStream msgbs)
    {
        short typeId = msgbs.m_shTypeID;
        DebugLog.Log("recv msg : " + ((SurveyProto.MsgType)typeId).ToString());

        MsgTypeObject recvTPObj = new MsgTypeObject();
        recvTPObj.m_kObj = deserializePass(msgbs.m_bsStream, msgbs.m_shTypeID);
        recvTPObj.m_shTypeID = msgbs.m_shTypeID;
        if (recvTPObj.m_kObj == null)
        {
            DebugLog.LogError("反序列化失败");
            return;
        }
        switch ((SurveyProto.MsgType)recvTPObj.m_shTypeID)
        {
            case SurveyProto.MsgType.e_Exp:
                {
                    SurveyProto.ExpRes expRes = (SurveyProto.ExpRes)recvTPObj.m_kObj;
                    DebugLog.LogWarning(expRes.m_returnInfo);
                    break;
                }
            case SurveyProto.MsgType.e_Gofish_Youlike:
                {
                    SurveyProto.Gofish_YoulikeRes gameRes = (SurveyProto.Gofish_YoulikeRes)recvTPObj.m_kObj;
                    if (gameRes.m_returnValue == 0)
                    {
                        DebugLog.Log("server recv success of [" + SurveyProto.MsgType.e_Gofish_Youlike.ToString() + "]!");
                    }
                    else
                    {
                        DebugLog.LogWarning("res exp : " + gameRes.m_returnInfo);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Handles only e_Gofish_Youlike; every other type ID returns null.
    /// </summary>
    public static byte[] serializePass(object obj, short typeID)
    {
        byte[] data = null;
        switch (typeID)
        {
            case (short)SurveyProto.MsgType.e_Gofish_Youlike:
                {
                    SurveyProto.Gofish_YoulikeReq req = obj as SurveyProto.Gofish_YoulikeReq;
                    data = ProtoRuntimeSerialize(req);
                    break;
                }
        }
        return data;
    }

    private static object deserializePass(byte[] bs, short typeID)
    {
        object obj = null;;
        switch (typeID)
        {
            case (short)SurveyProto.MsgType.e_Exp:
                {
                    SurveyProto.ExpRes res = ProtoRuntimeDeserialize<SurveyProto.ExpRes>(bs);
                    obj = res;
                    break;
                }
            case (short)SurveyProto.MsgType.e_Gofish_Youlike:
                {
                    SurveyProto.Gofish_YoulikeRes res = ProtoRuntimeDeserialize<SurveyProto.Gofish_YoulikeRes>(bs);
                    obj = res;
                    break;
                }
        }
        return obj;
    }

    /// <summary>
    /// Wraps protobuf-net serialization of any type into a byte array through a MemoryStream.
    /// </summary>
    private static byte[] ProtoRuntimeSerialize<T>(T t)
    {
        byte[] data;
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<T>(ms, t);
            data = ms.ToArray();
        }
        return data;
    }

    /// <summary>
    /// Decodes a whole byte array as one message of type T with protobuf-net.
    /// </summary>
    private static T ProtoRuntimeDeserialize<T>(byte[] bs)
    {
        T t= default(T);
        using (MemoryStream ms = new MemoryStream(bs))
        {
            t = ProtoBuf.Serializer.Deserialize<T>(ms);
        }
        return t;
    }

    /// <summary>
    /// Sends at most one queued object per tick. The return right after Remove leaves the foreach
    /// before the enumerator advances over the changed list, which would otherwise throw
    /// InvalidOperationException. For example, three queued requests take three ticks, about 1.5 s.
    /// </summary>
    private void fixedTimerUpdate()
    {
        if(isConnected())
        {
            foreach(MsgTypeObject msgObjTP in m_sendObjList)
            {
                sendMsgObj(msgObjTP.m_kObj, msgObjTP.m_shTypeID);
                m_sendObjList.Remove(msgObjTP);
                return;
            }
        }
        // The size cap is checked whether or not the client is connected, so requests queued while
        // offline are dropped once the count passes 500.
        if(m_sendObjList.Count > 500)
        {
            m_sendObjList.Clear();
        }
    }

    /// <summary>
    /// Only the timer's own GameObject is destroyed; the shared root GameObject from FixedTimer
    /// stays in the scene.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;

        if (m_fixedTimer != null)
        {
            Destroy(m_fixedTimer.gameObject);
        }
    }
}
