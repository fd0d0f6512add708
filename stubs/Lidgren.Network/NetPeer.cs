// Stand-in for the Lidgren.Network UDP library (see README): the members Wizard Duel calls, handed on to the
// LiteNetLib package. A peer queues what happens to it (status changes, data) and ReadMessage hands the queue
// out one message at a time, as Lidgren does; the payload is written and read field by field.
using System.Collections.Generic;
using LiteNetLib;
using LiteNetLib.Utils;

namespace Lidgren.Network
{
    /// <summary>
    /// Only two statuses exist here, while Lidgren's NetConnectionStatus has more (such as
    /// InitiatedConnect and Disconnecting), so a connection here goes straight from one of these
    /// two to the other.
    /// </summary>
    public enum NetIncomingMessageType { ErrorMessage, StatusChanged, Data, VerboseDebugMessage, DebugMessage, WarningMessage }

    public enum NetConnectionStatus : byte { Connected, Disconnected }

    public enum NetDeliveryMethod { Unreliable, ReliableUnordered, ReliableOrdered }

    public class NetPeerConfiguration
    {
        public NetPeerConfiguration(string appIdentifier) { AppIdentifier = appIdentifier; }

        /// <summary>Only peers with the same identifier are let in.</summary>
        public string AppIdentifier { get; }
        /// <summary>The UDP port to listen on; 0 takes any free one.</summary>
        public int Port { get; set; }
        public int MaximumConnections { get; set; } = 32;
    }

    public class NetConnection
    {
        internal readonly LiteNetLib.NetPeer Peer;
        internal NetConnection(LiteNetLib.NetPeer peer) { Peer = peer; }
    }

    public class NetOutgoingMessage
    {
        internal readonly NetDataWriter Data = new NetDataWriter();
        public void Write(byte value) => Data.Put(value);
        public void Write(float value) => Data.Put(value);
        public void Write(double value) => Data.Put(value);
    }

    public class NetIncomingMessage
    {
        readonly NetDataReader mReader;
        public NetIncomingMessageType MessageType { get; }

        internal NetIncomingMessage(NetIncomingMessageType type, byte[] data)
        {
            MessageType = type;
            mReader = new NetDataReader(data);
        }

        public byte ReadByte() => mReader.GetByte();
        public float ReadFloat() => mReader.GetFloat();
        public double ReadDouble() => mReader.GetDouble();
        public string ReadString() => mReader.GetString();
    }

    public abstract class NetPeer
    {
        readonly NetPeerConfiguration mConfiguration;
        readonly NetManager mManager;
        readonly Queue<NetIncomingMessage> mIncoming = new Queue<NetIncomingMessage>();

        public List<NetConnection> Connections { get; } = new List<NetConnection>();

        protected NetPeer(NetPeerConfiguration configuration)
        {
            mConfiguration = configuration;
            var listener = new EventBasedNetListener();
            mManager = new NetManager(listener);
            listener.ConnectionRequestEvent += request =>
            {
                if (Connections.Count < mConfiguration.MaximumConnections) request.AcceptIfKey(mConfiguration.AppIdentifier);
                else request.Reject();
            };
            listener.PeerConnectedEvent += peer =>
            {
                Connections.Add(new NetConnection(peer));
                Status(NetConnectionStatus.Connected);
            };
            listener.PeerDisconnectedEvent += (peer, info) =>
            {
                Connections.RemoveAll(c => c.Peer == peer);
                Status(NetConnectionStatus.Disconnected);
            };
            listener.NetworkReceiveEvent += (peer, reader, channel, method) =>
            {
                mIncoming.Enqueue(new NetIncomingMessage(NetIncomingMessageType.Data, reader.GetRemainingBytes()));
                reader.Recycle();
            };
        }

        /// <summary>
        /// The status message carries only the status byte, unlike Lidgren, which writes a reason
        /// string after it, so reading a reason from this message runs past its data.
        /// </summary>
        void Status(NetConnectionStatus status) =>
            mIncoming.Enqueue(new NetIncomingMessage(NetIncomingMessageType.StatusChanged, new[] { (byte)status }));

        public void Start()
        {
            if (!mManager.Start(mConfiguration.Port))
                throw new System.Net.Sockets.SocketException((int)System.Net.Sockets.SocketError.AddressAlreadyInUse);
        }

        public NetOutgoingMessage CreateMessage() => new NetOutgoingMessage();

        /// <summary>The next queued message, or null when none is waiting.</summary>
        public NetIncomingMessage ReadMessage()
        {
            // Network events are taken in only while ReadMessage polls, unlike Lidgren, whose own
            // thread receives messages in the background.
            mManager.PollEvents();
            return mIncoming.Count > 0 ? mIncoming.Dequeue() : null;
        }

        protected void ConnectTo(string host, int port) => mManager.Connect(host, port, mConfiguration.AppIdentifier);

        protected static void Send(NetOutgoingMessage message, NetConnection recipient, NetDeliveryMethod method) =>
            recipient.Peer.Send(message.Data, method == NetDeliveryMethod.Unreliable ? DeliveryMethod.Unreliable
                : method == NetDeliveryMethod.ReliableOrdered ? DeliveryMethod.ReliableOrdered : DeliveryMethod.ReliableUnordered);
    }

    public class NetServer : NetPeer
    {
        public NetServer(NetPeerConfiguration configuration) : base(configuration) { }

        public void SendMessage(NetOutgoingMessage message, NetConnection recipient, NetDeliveryMethod method) =>
            Send(message, recipient, method);
    }

    public class NetClient : NetPeer
    {
        public NetClient(NetPeerConfiguration configuration) : base(configuration) { }

        public void Connect(string host, int port) => ConnectTo(host, port);

        /// <summary>Sends to the server; dropped while not connected.</summary>
        public void SendMessage(NetOutgoingMessage message, NetDeliveryMethod method)
        {
            if (Connections.Count > 0) Send(message, Connections[0], method);
        }
    }
}
