// Stand-in for WebSocket4Net.WebSocket (with its StateChange event): the work is handed on to
// System.Net.WebSockets.ClientWebSocket; an http:// (https://) address is spoken to as ws:// (wss://).
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WebSocket4Net
{
    public enum WebSocketState { None = -1, Connecting = 0, Open = 1, Closing = 2, Closed = 3 }

    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class ConnectStateChangeEventArgs : EventArgs
    {
        public ConnectStateChangeEventArgs(WebSocketState state) { State = state; }
        public WebSocketState State { get; private set; }
    }

    public class WebSocket
    {
        readonly Uri m_uri;
        readonly object m_sendLock = new object();
        ClientWebSocket m_socket;
        CancellationTokenSource m_cancel;
        volatile WebSocketState m_state = WebSocketState.None;

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public event EventHandler<ConnectStateChangeEventArgs> StateChange;

        public WebSocket(string uri)
        {
            UriBuilder b = new UriBuilder(uri);
            if (b.Scheme == Uri.UriSchemeHttp) b.Scheme = "ws";
            else if (b.Scheme == Uri.UriSchemeHttps) b.Scheme = "wss";
            if (b.Scheme != "ws" && b.Scheme != "wss") throw new ArgumentException("Invalid websocket address: " + uri);
            m_uri = b.Uri;
        }

        public WebSocketState State { get { return m_state; } }

        void SetState(WebSocketState state)
        {
            if (m_state == state) return;
            m_state = state;
            EventHandler<ConnectStateChangeEventArgs> h = StateChange;
            if (h != null) h(this, new ConnectStateChangeEventArgs(state));
        }

        public void Open()
        {
            if (m_state == WebSocketState.Connecting || m_state == WebSocketState.Open || m_state == WebSocketState.Closing) return;
            m_socket = new ClientWebSocket();
            m_cancel = new CancellationTokenSource();
            SetState(WebSocketState.Connecting);
            Task.Run(() => Run(m_socket, m_cancel.Token));
        }

        async Task Run(ClientWebSocket socket, CancellationToken token)
        {
            // A failed connect or receive only ends here in Closed, with the exception dropped;
            // WebSocket4Net reports such a failure through its Error event.
            try
            {
                await socket.ConnectAsync(m_uri, token).ConfigureAwait(false);
                SetState(WebSocketState.Open);
                byte[] buffer = new byte[8192];
                var message = new System.IO.MemoryStream();
                while (true)
                {
                    WebSocketReceiveResult r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), token).ConfigureAwait(false);
                    if (r.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    string text = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    EventHandler<MessageReceivedEventArgs> h = MessageReceived;
                    // Binary messages are dropped here, whereas WebSocket4Net raises its
                    // DataReceived event for them.
                    if (r.MessageType == WebSocketMessageType.Text && h != null) h(this, new MessageReceivedEventArgs(text));
                }
                if (socket.State == System.Net.WebSockets.WebSocketState.CloseReceived)
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception) { }
            finally
            {
                socket.Dispose();
                SetState(WebSocketState.Closed);
            }
        }

        public void Send(string message)
        {
            if (m_state != WebSocketState.Open) throw new InvalidOperationException("The socket is not connected.");
            byte[] data = Encoding.UTF8.GetBytes(message);
            // Send blocks until the frame is written, whereas WebSocket4Net's Send queues the data
            // and returns.
            lock (m_sendLock)
                m_socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, m_cancel.Token).Wait();
        }

        public void Close()
        {
            if (m_state != WebSocketState.Open && m_state != WebSocketState.Connecting) return;
            SetState(WebSocketState.Closing);
            ClientWebSocket socket = m_socket;
            CancellationTokenSource cancel = m_cancel;
            // The receive loop ends on the server's close answer; without one it is cut off after 3 s.
            cancel.CancelAfter(3000);
            if (socket.State == System.Net.WebSockets.WebSocketState.Open)
                socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ContinueWith(t => { });
            else cancel.Cancel();
        }
    }
}
