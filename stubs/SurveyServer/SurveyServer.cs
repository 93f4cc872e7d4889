// Stands in for the game's survey server: takes framed Gofish_YoulikeReq answers over TCP and records them.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using ClientTcp;
using ProtoBuf;
using SurveyProto;

namespace SurveyServerStub
{
    /// <summary>
    /// Listens on 127.0.0.1:port and serves each connection on its own thread. Every answer is
    /// appended as a line "device\tindex\ttext" to the record file (or printed when none is given)
    /// and answered with Gofish_YoulikeRes: 0 for an index in 1..MaxIndex, else 1 and a reason.
    /// A frame that is not a readable Gofish_YoulikeReq gets ExpRes.
    /// </summary>
    public class SurveyServer
    {
        public const int MaxIndex = 10;

        private readonly string m_recordFile;
        private readonly object m_recordLock = new object();
        private TcpListener m_listener;

        public SurveyServer(string recordFile)
        {
            m_recordFile = recordFile;
        }

        /// <summary>The port listened on (useful after Start(0)).</summary>
        public int Port { get; private set; }

        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(acceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private void acceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_listener.AcceptTcpClient();
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream ns = client.GetStream();
                    MsgFrameBuffer frames = new MsgFrameBuffer();
                    byte[] buf = new byte[4096];
                    int n;
                    while ((n = ns.Read(buf, 0, buf.Length)) > 0)
                    {
                        frames.Append(buf, 0, n);
                        MsgTypeByteStream msg;
                        while ((msg = frames.Next()) != null)
                        {
                            byte[] reply = handle(msg);
                            ns.Write(reply, 0, reply.Length);
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("connection dropped: " + e.Message);
                }
            }
        }

        /// <summary>The reply frame for one request frame.</summary>
        public byte[] handle(MsgTypeByteStream msg)
        {
            Gofish_YoulikeReq req = null;
            if (msg.m_shTypeID == (short)MsgType.e_Gofish_Youlike)
            {
                try
                {
                    req = Serializer.Deserialize<Gofish_YoulikeReq>(new MemoryStream(msg.m_bsStream));
                }
                catch (Exception) { }
            }
            if (req == null)
            {
                ExpRes exp = new ExpRes();
                exp.m_returnInfo = "cannot read message of type " + msg.m_shTypeID;
                return pack(exp, MsgType.e_Exp);
            }
            Gofish_YoulikeRes res = new Gofish_YoulikeRes();
            if (req.m_youlike_index < 1 || req.m_youlike_index > MaxIndex)
            {
                res.m_returnValue = 1;
                res.m_returnInfo = "answer index " + req.m_youlike_index + " is out of range 1.." + MaxIndex;
            }
            else
            {
                record(req.m_deviceName + "\t" + req.m_youlike_index + "\t" + req.m_otherstr);
                res.m_returnInfo = "ok";
            }
            return pack(res, MsgType.e_Gofish_Youlike);
        }

        private void record(string line)
        {
            lock (m_recordLock)
            {
                if (string.IsNullOrEmpty(m_recordFile))
                {
                    Console.WriteLine(line);
                }
                else
                {
                    File.AppendAllText(m_recordFile, line + Environment.NewLine);
                }
            }
        }

        private static byte[] pack<T>(T obj, MsgType type)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, obj);
            return MsgFrameBuffer.Pack(ms.ToArray(), (short)type);
        }
    }
}
