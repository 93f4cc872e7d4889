namespace ClientTcp
{
    /// <summary>
    /// A message object waiting to be serialized, with the type id that picks its proto type.
    /// </summary>
    public class MsgTypeObject
    {
        public object m_kObj;
        public short m_shTypeID;
    }
}
