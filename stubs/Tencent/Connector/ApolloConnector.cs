// Stand-in for the Apollo SDK's network connector. It dials nothing: Connect hands the link to the
// game-server stand-in of this process (stubs/GameServer), WriteData hands it each packet, and what
// the server sends back (replies, notices) is read with ReadData on a later frame. The server can
// refuse a link (offline) or drop it; a dropped link raises DisconnectEvent.
using System;
using System.Collections.Generic;

namespace Apollo
{
    public enum ApolloConnectorState
    {
        Idle = 0,
        Connecting = 1,
        Connected = 2,
    }

    // One message on the wire: its id, sub id, error code and body object.
    public class ApolloPacket
    {
        public int MsgId;
        public int SubId;
        public int ErrCode;
        public object Body;
        public int Frame;
    }

    public class ApolloConnector
    {
        private readonly Queue<ApolloPacket> m_inbox = new Queue<ApolloPacket>();
        private bool m_dropped;

        public string Url { get; private set; }
        public ApolloConnectorState State { get; private set; }

        public event Action<ApolloResult> ConnectEvent;
        public event Action<ApolloResult> DisconnectEvent;

        public ApolloResult Connect(string url)
        {
            Disconnect();
            Url = url;
            State = ApolloConnectorState.Connecting;
            return ApolloResult.Success;
        }

        public void Disconnect()
        {
            if (State != ApolloConnectorState.Idle)
            {
                GameServer.Instance.Close(this);
            }
            State = ApolloConnectorState.Idle;
            m_dropped = false;
            m_inbox.Clear();
        }

        public ApolloResult WriteData(ApolloPacket packet)
        {
            if (State != ApolloConnectorState.Connected)
            {
                return ApolloResult.Failure;
            }
            packet.Frame = UnityEngine.Time.frameCount;
            packet.Body = Copy(packet.Body);
            GameServer.Instance.Receive(this, packet);
            return ApolloResult.Success;
        }

        public bool ReadData(out ApolloPacket packet)
        {
            packet = m_inbox.Count > 0 ? m_inbox.Dequeue() : null;
            return packet != null;
        }

        // Called once a frame by the owner: lets the server run, completes a pending connect and
        // reports a link the server dropped.
        public void Poll()
        {
            GameServer.Instance.Tick();
            if (State == ApolloConnectorState.Connecting && GameServer.Instance.Accept(this))
            {
                State = ApolloConnectorState.Connected;
                if (ConnectEvent != null) ConnectEvent(ApolloResult.Success);
            }
            if (m_dropped)
            {
                m_dropped = false;
                State = ApolloConnectorState.Idle;
                m_inbox.Clear();
                if (DisconnectEvent != null) DisconnectEvent(ApolloResult.Failure);
            }
        }

        // The server side of the link.
        internal void Deliver(ApolloPacket packet)
        {
            packet.Frame = UnityEngine.Time.frameCount;
            packet.Body = Copy(packet.Body);
            m_inbox.Enqueue(packet);
        }

        // What crosses the link is a copy, as serialization makes one: neither side keeps the other's objects.
        private static object Copy(object value)
        {
            if (value == null || value is string || value is Delegate || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1 && !array.GetType().GetElementType().IsPrimitive)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        copy.SetValue(Copy(array.GetValue(i)), i);
                    }
                }
                return copy;
            }
            object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
            for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    f.SetValue(clone, Copy(f.GetValue(value)));
                }
            }
            return clone;
        }

        internal void Drop()
        {
            if (State == ApolloConnectorState.Connected)
            {
                m_dropped = true;
            }
        }
    }
}
