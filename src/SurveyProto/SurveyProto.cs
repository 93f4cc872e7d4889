using ProtoBuf;

namespace SurveyProto
{
    /// <summary>
    /// The type id sent with each frame.
    /// </summary>
    public enum MsgType
    {
        e_Exp = 0,
        e_Gofish_Youlike = 1,
    }

    /// <summary>
    /// A survey answer: the chosen answer index and any text the player gave.
    /// </summary>
    [ProtoContract]
    public class Gofish_YoulikeReq
    {
        [ProtoMember(1)] public string m_deviceName;
        [ProtoMember(2)] public int m_youlike_index;
        [ProtoMember(3)] public string m_otherstr;
        // Not on the wire: the frame header carries the type id.
        public MsgType m_typeID = MsgType.e_Gofish_Youlike;
    }

    /// <summary>
    /// The server's answer: m_returnValue 0 when the survey was accepted, else m_returnInfo says why not.
    /// </summary>
    [ProtoContract]
    public class Gofish_YoulikeRes
    {
        [ProtoMember(1)] public int m_returnValue;
        [ProtoMember(2)] public string m_returnInfo;
    }

    /// <summary>
    /// Sent by the server for a frame it cannot read.
    /// </summary>
    [ProtoContract]
    public class ExpRes
    {
        [ProtoMember(1)] public string m_returnInfo;
    }
}
