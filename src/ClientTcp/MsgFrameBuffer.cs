using System;
using System.IO;

namespace ClientTcp
{
    /// <summary>
    /// The frame format shared by the client and the survey server: int32 little-endian body length,
    /// int16 little-endian type id, then the body. Append the bytes as they arrive; Next yields each
    /// complete frame, so a frame split across reads or several frames in one read both decode.
    /// </summary>
    public class MsgFrameBuffer
    {
        public const int HeadSize = 6;
        public const int MaxBodySize = 1 << 20;

        private byte[] m_buf = new byte[1024];
        private int m_len = 0;

        public static byte[] Pack(byte[] body, short typeID)
        {
            byte[] frame = new byte[HeadSize + body.Length];
            frame[0] = (byte)body.Length;
            frame[1] = (byte)(body.Length >> 8);
            frame[2] = (byte)(body.Length >> 16);
            frame[3] = (byte)(body.Length >> 24);
            frame[4] = (byte)typeID;
            frame[5] = (byte)(typeID >> 8);
            Buffer.BlockCopy(body, 0, frame, HeadSize, body.Length);
            return frame;
        }

        public void Append(byte[] bs, int offset, int count)
        {
            if (m_len + count > m_buf.Length)
            {
                Array.Resize(ref m_buf, Math.Max(m_buf.Length * 2, m_len + count));
            }
            Buffer.BlockCopy(bs, offset, m_buf, m_len, count);
            m_len += count;
        }

        /// <summary>
        /// The next complete frame, or null while it is not all here. A length outside
        /// 0..MaxBodySize throws InvalidDataException: the stream cannot be read on from there.
        /// </summary>
        public MsgTypeByteStream Next()
        {
            if (m_len < HeadSize)
            {
                return null;
            }
            int len = m_buf[0] | m_buf[1] << 8 | m_buf[2] << 16 | m_buf[3] << 24;
            if (len < 0 || len > MaxBodySize)
            {
                throw new InvalidDataException("bad frame length " + len);
            }
            if (m_len < HeadSize + len)
            {
                return null;
            }
            MsgTypeByteStream msg = new MsgTypeByteStream();
            msg.m_shTypeID = (short)(m_buf[4] | m_buf[5] << 8);
            msg.m_bsStream = new byte[len];
            Buffer.BlockCopy(m_buf, HeadSize, msg.m_bsStream, 0, len);
            m_len -= HeadSize + len;
            Buffer.BlockCopy(m_buf, HeadSize + len, m_buf, 0, m_len);
            return msg;
        }
    }
}
