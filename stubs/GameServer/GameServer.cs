// Stand-in for the game server and the battle server, running in the same process. The connector
// stand-in (stubs/Tencent/Connector) hands it every packet the client writes; a request written in
// one frame is handled when the server next runs, on a later frame, and the reply or notice goes
// back down the same link to the client's NetMsgReponse listeners and NetSyncMessage handlers.
//
// Adding handlers: GameServer is a partial class. A later part puts its handlers in its own file
// (stubs/GameServer/<Area>Handlers.cs) as methods `void Name(GameServer.Request req)` marked
// [ServerHandler(CSMsgID.X)] for a game message, or [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ,
// subId)] for a battle-server sub-message; the registry finds them by their attribute, keyed by
// message id (and sub id). A handler answers with req.Reply(...) / req.ReplyBattle(...), or pushes
// notices with req.Session.Push(...). State the server keeps goes in fields of its part.
using System;
using System.Collections.Generic;
using System.Reflection;
using Apollo;
using MOBAProtocol;

[AttributeUsage(AttributeTargets.Method)]
public class ServerHandlerAttribute : Attribute
{
    public readonly CSMsgID MsgId;
    public readonly int SubId;

    public ServerHandlerAttribute(CSMsgID msgId, int subId = -1)
    {
        MsgId = msgId;
        SubId = subId;
    }
}

public partial class GameServer
{
    // One client link.
    public class Session
    {
        public readonly ApolloConnector Link;
        public readonly bool IsBattle;

        public Session(ApolloConnector link, bool isBattle)
        {
            Link = link;
            IsBattle = isBattle;
        }

        public void Push(CSMsgID msgId, int subId, ErrCodeDefine code, CSMsgResUnion body)
        {
            body.stResOK.stHead.iMsgID = (int)msgId;
            body.stResOK.stHead.iSubMsgID = subId;
            body.stResOK.stHead.iErrCode = (int)code;
            Link.Deliver(new ApolloPacket { MsgId = (int)msgId, SubId = subId, ErrCode = (int)code, Body = body });
        }

        public void PushBattle(int subId, CSBattlesvrRes res)
        {
            res.stCookie.iSubMsgID = subId;
            CSMsgResUnion body = new CSMsgResUnion();
            body.stResOK.stBody.stBattlesvrRes = res;
            Push(CSMsgID.CS_MSGID_BATTLESVR_RES, subId, (ErrCodeDefine)res.iErrCode, body);
        }
    }

    // One request as the server handles it.
    public class Request
    {
        public Session Session;
        public CSMsgID MsgId;
        public int SubId;
        public CSMsgReqBodyUnion Body;
        public int SentFrame;
        public ErrCodeDefine Fail;

        public void Reply(CSMsgID msgId, CSMsgResUnion body)
        {
            Session.Push(msgId, SubId, Fail, body);
        }

        public void ReplyBattle(int subId, CSBattlesvrRes res)
        {
            res.iErrCode = (int)Fail;
            Session.PushBattle(subId, res);
        }
    }

    private static GameServer s_instance;
    private readonly Dictionary<long, MethodInfo> m_handlers = new Dictionary<long, MethodInfo>();
    private readonly Dictionary<ApolloConnector, Session> m_sessions = new Dictionary<ApolloConnector, Session>();
    private readonly List<KeyValuePair<Session, ApolloPacket>> m_pending = new List<KeyValuePair<Session, ApolloPacket>>();
    private readonly Dictionary<long, ErrCodeDefine> m_failNext = new Dictionary<long, ErrCodeDefine>();
    private readonly long m_clockBaseMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    private int m_lastTickFrame = -1;
    private bool m_online = true;

    // Where this server is reached: the game link (as the server directory lists it) and the
    // battle links (handed to the client in match replies). Other addresses reach nothing.
    public string GameUrl = "tcp://127.0.0.1:10001";
    public string BattleUrl = "tcp://127.0.0.1:10002";
    // Added to the server's clock, as a server whose clock differs from the client's.
    public long ClockOffsetMs;
    // Requests handled so far, by message id.
    public readonly Dictionary<CSMsgID, int> Handled = new Dictionary<CSMsgID, int>();

    public static GameServer Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new GameServer();
            }
            return s_instance;
        }
    }

    private GameServer()
    {
        foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            foreach (ServerHandlerAttribute attr in method.GetCustomAttributes(typeof(ServerHandlerAttribute), false))
            {
                m_handlers[Key(attr.MsgId, attr.SubId)] = method;
            }
        }
    }

    private static long Key(CSMsgID msgId, int subId)
    {
        return ((long)msgId << 32) | (uint)subId;
    }

    // The server's clock, in milliseconds since 1970.
    public ulong NowMs
    {
        get { return (ulong)(m_clockBaseMs + ClockOffsetMs + (long)(UnityEngine.Time.realtimeSinceStartup * 1000f)); }
    }

    // An offline server drops every link, refuses new ones and answers nothing.
    public bool Online
    {
        get { return m_online; }
        set
        {
            m_online = value;
            if (!value)
            {
                foreach (ApolloConnector link in m_sessions.Keys)
                {
                    link.Drop();
                }
                m_sessions.Clear();
                m_pending.Clear();
            }
        }
    }

    // The next request with this id (and sub id) is answered with this error code.
    public void FailNext(CSMsgID msgId, ErrCodeDefine code, int subId = -1)
    {
        m_failNext[Key(msgId, subId)] = code;
    }

    public bool Accept(ApolloConnector link)
    {
        if (!m_online || (link.Url != GameUrl && link.Url != BattleUrl))
        {
            return false;
        }
        Session session = new Session(link, link.Url == BattleUrl);
        m_sessions[link] = session;
        if (session.IsBattle)
        {
            OnBattleJoined(session);
        }
        return true;
    }

    public void Close(ApolloConnector link)
    {
        m_sessions.Remove(link);
        m_pending.RemoveAll(p => p.Key.Link == link);
    }

    public void Receive(ApolloConnector link, ApolloPacket packet)
    {
        Session session;
        if (m_online && m_sessions.TryGetValue(link, out session))
        {
            m_pending.Add(new KeyValuePair<Session, ApolloPacket>(session, packet));
        }
    }

    // Handles the requests written before this frame; runs at most once a frame.
    public void Tick()
    {
        int frame = UnityEngine.Time.frameCount;
        if (frame == m_lastTickFrame)
        {
            return;
        }
        m_lastTickFrame = frame;
        List<KeyValuePair<Session, ApolloPacket>> ready = m_pending.FindAll(p => p.Value.Frame < frame);
        m_pending.RemoveAll(p => p.Value.Frame < frame);
        foreach (KeyValuePair<Session, ApolloPacket> item in ready)
        {
            Handle(item.Key, item.Value);
        }
    }

    private void Handle(Session session, ApolloPacket packet)
    {
        CSMsgID msgId = (CSMsgID)packet.MsgId;
        Request req = new Request { Session = session, MsgId = msgId, SubId = packet.SubId, Body = packet.Body as CSMsgReqBodyUnion, SentFrame = packet.Frame };
        int count;
        Handled.TryGetValue(msgId, out count);
        Handled[msgId] = count + 1;
        MethodInfo method;
        if (!m_handlers.TryGetValue(Key(msgId, packet.SubId), out method) && !m_handlers.TryGetValue(Key(msgId, -1), out method))
        {
            UnityEngine.Debug.Log("[GameServer] no handler for " + msgId + "/" + packet.SubId);
            return;
        }
        ErrCodeDefine fail;
        if (m_failNext.TryGetValue(Key(msgId, packet.SubId), out fail) || m_failNext.TryGetValue(Key(msgId, -1), out fail))
        {
            m_failNext.Remove(Key(msgId, packet.SubId));
            m_failNext.Remove(Key(msgId, -1));
            req.Fail = fail;
        }
        method.Invoke(this, new object[] { req });
    }
}
