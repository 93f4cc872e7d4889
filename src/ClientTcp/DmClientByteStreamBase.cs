using System;
using System.Collections.Generic;
using System.Net.Sockets;

using UnityEngine;

using DebugLog_AllPlatform;

namespace ClientTcp
{
    /// <summary>
    /// A TCP client that frames each message with MsgFrameBuffer. Connecting and reading run off the
    /// main thread; connect, close and every received frame are handed back to the main thread in
    /// Update (onConnectPass, onClosePass, msgProcessPass).
    /// </summary>
    public abstract class DmClientByteStreamBase : MonoBehaviour
    {
        private TcpClient m_client = null;
        private bool m_connected = false;
        private readonly Queue<Action> m_mainQueue = new Queue<Action>();

        protected abstract void onConnectPass();
        protected abstract void onClosePass();
        protected abstract void msgProcessPass(MsgTypeByteStream msgbs);

        /// <summary>
        /// Starts connecting and returns at once; ignored while a connection is open or on its way.
        /// </summary>
        public void startClient(string ip, int port)
        {
            // The guard is on m_client, not m_connected, so a connect still in progress also
            // blocks a second start.
            if (m_client != null)
            {
                return;
            }
            m_client = new TcpClient();
            runClient(m_client, ip, port);
        }

        public bool isConnected()
        {
            return m_connected;
        }

        public virtual void sendMsg(byte[] msg, short typeID)
        {
            // A message sent before the connection opens is dropped.
            if (!m_connected)
            {
                return;
            }
            byte[] frame = MsgFrameBuffer.Pack(msg, typeID);
            try
            {
                // Write is synchronous and runs on the calling thread.
                m_client.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                DebugLog.LogWarning("send failed : " + e.Message);
                // Any send error closes the client. onClosePass runs inline if the client was
                // connected.
                closeClient();
            }
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
            // Each frame drains every queued action. The lock is held only to dequeue, so worker
            // threads can keep posting while an action runs.
            while (true)
            {
                Action act;
                lock (m_mainQueue)
                {
                    if (m_mainQueue.Count == 0)
                    {
                        break;
                    }
                    act = m_mainQueue.Dequeue();
                }
                act();
            }
        }

        protected virtual void OnDestroy()
        {
            closeClient();
        }

        private void postMain(Action act)
        {
            lock (m_mainQueue)
            {
                m_mainQueue.Enqueue(act);
            }
        }

        // 连接并读取，在线程池上运行；结果都交回主线程
        private async void runClient(TcpClient client, string ip, int port)
        {
            // Runs past each await on pool threads (ConfigureAwait false). Anything touching Unity
            // goes through postMain, and each posted action checks m_client == client so results
            // from a closed or replaced client are dropped.
            bool opened = false;
            string reason = "closed by server";
            try
            {
                await client.ConnectAsync(ip, port).ConfigureAwait(false);
                opened = true;
                postMain(() =>
                {
                    if (m_client != client)
                    {
                        return;
                    }
                    m_connected = true;
                    DebugLog.Log("connected to " + ip + ":" + port);
                    onConnectPass();
                });
                NetworkStream ns = client.GetStream();
                MsgFrameBuffer frames = new MsgFrameBuffer();
                byte[] buf = new byte[4096];
                int n;
                // A read of 0 bytes means the server closed, and the reason stays "closed by
                // server".
                while ((n = await ns.ReadAsync(buf, 0, buf.Length).ConfigureAwait(false)) > 0)
                {
                    // One read can hold part of a frame or several frames. Next returns null until
                    // a whole frame is buffered.
                    frames.Append(buf, 0, n);
                    MsgTypeByteStream msg;
                    while ((msg = frames.Next()) != null)
                    {
                        // The copy gives each posted action its own frame. The closure would
                        // otherwise see later values of msg.
                        MsgTypeByteStream recv = msg;
                        postMain(() =>
                        {
                            if (m_client == client)
                            {
                                msgProcessPass(recv);
                            }
                        });
                    }
                }
            }
            catch (Exception e)
            {
                reason = e.Message;
            }
            // Posted after a normal end, an error, or a local close. After a local close m_client
            // has already changed, so the action does nothing.
            postMain(() =>
            {
                if (m_client != client)
                {
                    return;
                }
                // opened separates a failed connect from a dropped connection.
                DebugLog.LogWarning((opened ? "connection closed : " : "connect to " + ip + ":" + port + " failed : ") + reason);
                closeClient();
            });
        }

        private void closeClient()
        {
            if (m_client == null)
            {
                return;
            }
            // onClosePass runs only if onConnectPass has run, so a failed connect calls neither.
            bool wasConnected = m_connected;
            m_connected = false;
            m_client.Close();
            // Cleared before onClosePass, so startClient can be called from it to reconnect.
            m_client = null;
            if (wasConnected)
            {
                onClosePass();
            }
        }
    }
}
