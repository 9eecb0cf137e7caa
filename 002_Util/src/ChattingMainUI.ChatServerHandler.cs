/*
 * A TCP client for a chat server, nested in ChattingMainUI. A Unity coroutine looks up the server
 * address in the channel map and starts an asynchronous connect, which completes in TcpCallback. A
 * background thread then reads UTF-8 lines into a locked queue, and the main thread drains that
 * queue through GetMessage, while Send writes one line at a time. m_changed flags connection-state
 * changes for the UI to poll and reset, and CheckConnection refreshes that state by probing the
 * socket; Dispose interrupts the reader thread and closes every stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Info;
using UnityEngine;

public partial class ChattingMainUI {
    private class ChatServerHandler : IDisposable
    {
        private TcpClient m_client;
        private NetworkStream m_stream;
        private StreamWriter m_writer;
        private StreamReader m_reader;
        
        /// <summary>
        /// Holds one receiver thread at a time; Dispose clears this field, and Connect starts a new
        /// thread when it is null.
        /// </summary>
        private Thread m_receiveThread;

        /// <summary>
        /// Set true only in TcpCallback, after the stream, writer and reader all exist; until then
        /// the receiver thread idles.
        /// </summary>
        private bool m_bConnected = false;
        public bool IsConnected
        {
            get
            {
                return m_bConnected;
            }
        }        
        
        /// <summary>
        /// True from just before BeginConnect until TcpCallback ends; it blocks a second Connect
        /// and makes CheckConnection skip its probe.
        /// </summary>
        private bool m_bConnecting = false;
        
        /// <summary>
        /// Shared by the receiver thread and the main thread; every access locks on the list
        /// itself.
        /// </summary>
        private List<string> m_listChatMsg = new List<string>();
        
        /// <summary>
        /// Set by TcpCallback, CheckConnection and receive errors; it is cleared only when a caller
        /// writes IsChanged.
        /// </summary>
        private bool m_changed;
        public bool IsChanged
        {
            get
            {
                return m_changed;
            }
            
            set
            {
                m_changed = value;
            }
        }
        
        /// <summary>
        /// The receiver thread starts here and sleeps in 10 ms steps until a connection exists.
        /// </summary>
        public ChatServerHandler()
        {
            CreateReceiverThread();
        }
        
        public IEnumerator Connect(InfoChatChannelMap infoServerMap, int serverNum)
        {
            if(infoServerMap == null)
            {
                yield break;
            }
            
            // Waits one frame at a time until the map is filled; if it never fills, the coroutine
            // never ends.
            while( infoServerMap.Count == 0 )
            {
                yield return ConstWaitForEndOfFrame;
            }

            if (!infoServerMap.ContainsKey(serverNum))
            {
                Debug.LogError("Server#" + serverNum + " is not exists.");
                yield break;
            }
            
            // Checked after the wait, so a connect that is already running or finished is not
            // repeated.
            if (m_bConnected || m_bConnecting)
                yield break;
            
            CreateReceiverThread();
            
            try
            {
                InfoChatChannel infoChat = infoServerMap[serverNum];

                string ip = infoChat.server_ip;
                int port = infoChat.server_port;

                m_bConnecting = true;
                IPAddress address;
                // Only literal IP addresses are accepted; a failed parse is turned into an
                // exception so the catch below logs it and tears down.
                if (!IPAddress.TryParse(ip, out address))
                {
                    throw new Exception();
                }
                
                m_client = new TcpClient();
                // Returns at once and the coroutine ends; the outcome arrives later in TcpCallback
                // on a thread-pool thread.
                m_client.BeginConnect(address, port, TcpCallback, m_client);
            }
            catch (Exception ConnE)
            {
                Debug.LogError(ConnE.ToString());
                Disconnect();
            }
        }
        
        private void TcpCallback(IAsyncResult ar)
        {
            var socket = ar.AsyncState as TcpClient;
            if (socket != null)
            {
                try
                {
                    if (socket.Connected)
                    {
                        m_stream = socket.GetStream();
                        m_writer = new StreamWriter(m_stream);
                        m_reader = new StreamReader(m_stream, System.Text.Encoding.UTF8);
                        m_bConnected = true;
                    }
                    else
                    {
                        Disconnect();
                    }
                    
                    // EndConnect rethrows any connect failure, and the catch turns that into
                    // Disconnect.
                    socket.EndConnect(ar);
                }
                catch
                {
                    Disconnect();
                }
                
                // Set on both success and failure so the UI rereads IsConnected.
                m_changed = true;
            }
            
            m_bConnecting = false;
        }
        
        public void CheckConnection()
        {
            const bool bTrue = true;            
            
            if (m_bConnecting)
            {
                return;
            }
            
            if (m_client == null)
            {
                // With no client, a change is reported only if the state was previously connected,
                // e.g. true becomes m_changed true and then m_bConnected false.
                m_changed = m_bConnected == bTrue;
                m_bConnected = false;
                return;
            }

            Socket s = m_client.Client;
            bool bConnected = false;
            try
            {
                // Readable with zero bytes available means the peer closed the connection;
                // Connected being false also counts as lost, and so does any exception.
                bConnected = !((s.Poll(0, SelectMode.SelectRead) && (s.Available == 0)) || !s.Connected);
            }
            catch
            {
                bConnected = false;
            }
            // ORed in so that an earlier change the UI has not yet consumed is not lost.
            m_changed = m_changed || !(m_bConnected == bConnected);

            m_bConnected = bConnected;
        }
        
        public void Disconnect()
        {            
            Dispose();
        }

        // 채팅서버로 메시지 보내기 함수
        public void Send(string msg)
        {
            // Messages sent while not connected are dropped, not queued.
            if (!IsConnected)
            {
                return;
            }
            
            if (m_stream == null || !m_stream.CanWrite || m_writer == null)
            {
                return;
            }

            Debug.Log("To Server: " + msg);
            // The newline delimits each message, matching ReadLine on the receive side.
            m_writer.WriteLine(msg);
            m_writer.Flush();
        }
        
        private void Receive()
        {
            // 지속적으로 메시지를 수신받도록 하는 무한루프 함수
            try
            {
                while (true)
                {
                    Thread.Sleep(10);

                    if( IsConnected == false )
                        continue;
                    
                    if( m_stream == null || m_stream.CanRead == false || m_reader == null )
                        continue;

                    try
                    {
                        // Blocks until a full line arrives; null and empty results are skipped.
                        string msg = m_reader.ReadLine();
                        if (!string.IsNullOrEmpty(msg))
                        {
                            Debug.Log("From Server: " + msg);
                            lock (m_listChatMsg)
                            {
                                m_listChatMsg.Add(msg);
                            }
                        }
                    }
                    catch (Exception RecvE)
                    {
                        // 읽기 중의 Interrupt 는 IOException 에 싸여 온다: 스레드 종료 처리로 넘김
                        if (RecvE.InnerException is ThreadInterruptedException)
                            throw RecvE.InnerException;
                        // Any other read error logs, tears down the connection, flags a change and
                        // ends this thread.
                        Debug.LogError(RecvE.ToString());
                        Disconnect();
                        m_changed = true;
                        break;
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                // Reached when Dispose interrupts the thread while it sleeps or blocks.
                Debug.Log("Chatting Receive Thread Aborted.");
                Disconnect();
            }
        }
        
        private void CreateReceiverThread()
        {
            if (m_receiveThread == null)
            {
                m_receiveThread = new Thread(Receive);
                // A background thread does not keep the process alive on exit.
                m_receiveThread.IsBackground = true;
                m_receiveThread.Start();
            }
        }
        
        /// <summary>
        /// Returns the oldest message, or null when the queue is empty, so a caller can loop until
        /// null.
        /// </summary>
        public string GetMessage()
        {
            string rawMsg = null;
            lock (m_listChatMsg)
            {
                if (m_listChatMsg.Count > 0)
                {
                    rawMsg = m_listChatMsg[0];
                    m_listChatMsg.RemoveAt(0);
                }
            }
            
            return rawMsg;
        }

        public void Dispose()
        {
            // Interrupt takes effect only when the thread next sleeps or blocks. Each field is
            // nulled after closing, so a repeated call skips it.
            if (m_receiveThread != null)
            {
                m_receiveThread.Interrupt();
                m_receiveThread = null;
            }
            
            if (m_writer != null)
            {
                m_writer.Close();
                m_writer = null;
            }

            if (m_reader != null)
            {
                m_reader.Close();
                m_reader = null;
            }

            if (m_stream != null)
            {
                m_stream.Close();
                m_stream = null;
            }

            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
            }
            
            m_bConnected = false;
            m_bConnecting = false;
        }
    }
}
