// Stand-in for the Apollo voice SDK. It keeps the engine's state as the game drives it (engine,
// room, speaker, mic) but joins no real network: a join request is taken when one of the access
// addresses is a udp://ip:port, and reported as joined on the next poll; otherwise it times out
// after the join's time limit. The machine's microphone is present and silent (level 0) unless a
// test says there is none. Member states report this client's own member talking while its mic is
// open; no other member's voice arrives.
using System;
using System.Collections.Generic;

namespace Apollo
{
    public enum ApolloVoiceErr
    {
        SUCCESS = 0,
        APOLLO_VOICE_NOERROR = 0,
        APOLLO_VOICE_UNKNOWN = 1,
        APOLLO_VOICE_STATE_ERR = 2,
        APOLLO_VOICE_PARAM_ERR = 3,
        APOLLO_VOICE_PERMISSION_MIC = 4,
        APOLLO_VOICE_NO_MIC = 5,
        APOLLO_VOICE_JOIN_SUCC = 10,
        APOLLO_VOICE_JOIN_TIMEOUT = 11,
        APOLLO_VOICE_JOIN_WAITING = 12,
    }

    public enum ApolloVoiceRegion
    {
        REGION_CHINA = 0,
        REGION_TAIWAN = 1,
    }

    public interface IApolloVoice
    {
        int Init();
        int _SetRegion(ApolloVoiceRegion region);
        int _CreateApolloVoiceEngine(string appId, string openId);
        int _JoinRoom(string url1, string url2, string url3, long roomId, long roomKey, short memberId, string openId, int timeout);
        int _GetJoinRoomResult();
        int _QuitRoom(long roomId, short memberId, string openId);
        int _OpenMic();
        int _CloseMic();
        int _OpenSpeaker();
        int _CloseSpeaker();
        int _SetSpeakerVolume(int volume);
        int _SetMemberCount(int count);
        int _TestMic();
        int _GetMicLevel();
        int _GetMemberState(int[] memberState);
        int _Pause();
        int _Resume();
    }

    public class ApolloVoice_lib : IApolloVoice
    {
        // Whether this machine has a microphone the engine can record from.
        public static bool MicAvailable = true;

        private bool m_initialized;
        private bool m_engine;
        private ApolloVoiceRegion m_region;
        private bool m_joining;
        private bool m_inRoom;
        private DateTime m_joinDeadline;
        private bool m_joinReachable;
        private long m_roomId;
        private short m_memberId;
        private bool m_speaker;
        private bool m_mic;
        private bool m_paused;

        public static ApolloVoice_lib Last { get; private set; }
        public readonly List<string> JoinedUrls = new List<string>();
        public int SpeakerVolume { get; private set; }
        public int MemberCount { get; private set; }
        public long RoomId { get { return m_roomId; } }
        public bool SpeakerOn { get { return m_speaker; } }
        public bool MicOn { get { return m_mic; } }

        public ApolloVoice_lib()
        {
            Last = this;
        }

        public int Init()
        {
            m_initialized = true;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _SetRegion(ApolloVoiceRegion region)
        {
            m_region = region;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _CreateApolloVoiceEngine(string appId, string openId)
        {
            if (!m_initialized)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            if (string.IsNullOrEmpty(appId))
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_PARAM_ERR;
            }
            m_engine = true;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        private static bool IsAccessUrl(string url)
        {
            Uri uri;
            return !string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Scheme == "udp" && uri.Port > 0;
        }

        public int _JoinRoom(string url1, string url2, string url3, long roomId, long roomKey, short memberId, string openId, int timeout)
        {
            if (!m_engine || m_inRoom || m_joining)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            if (string.IsNullOrEmpty(openId) || roomId == 0)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_PARAM_ERR;
            }
            JoinedUrls.Clear();
            foreach (string url in new[] { url1, url2, url3 })
            {
                if (IsAccessUrl(url)) JoinedUrls.Add(url);
            }
            m_joinReachable = JoinedUrls.Count > 0;
            m_joining = true;
            m_joinDeadline = DateTime.UtcNow.AddMilliseconds(timeout);
            m_roomId = roomId;
            m_memberId = memberId;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _GetJoinRoomResult()
        {
            if (m_inRoom)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_JOIN_SUCC;
            }
            if (!m_joining)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            if (m_joinReachable)
            {
                m_joining = false;
                m_inRoom = true;
                return (int)ApolloVoiceErr.APOLLO_VOICE_JOIN_SUCC;
            }
            if (DateTime.UtcNow >= m_joinDeadline)
            {
                m_joining = false;
                return (int)ApolloVoiceErr.APOLLO_VOICE_JOIN_TIMEOUT;
            }
            return (int)ApolloVoiceErr.APOLLO_VOICE_JOIN_WAITING;
        }

        public int _QuitRoom(long roomId, short memberId, string openId)
        {
            if (!m_inRoom && !m_joining)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            if (roomId != m_roomId || memberId != m_memberId)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_PARAM_ERR;
            }
            m_inRoom = false;
            m_joining = false;
            m_mic = false;
            m_speaker = false;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _OpenMic()
        {
            if (!m_inRoom)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            if (!MicAvailable)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_NO_MIC;
            }
            m_mic = true;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _CloseMic()
        {
            m_mic = false;
            return m_engine ? (int)ApolloVoiceErr.SUCCESS : (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
        }

        public int _OpenSpeaker()
        {
            if (!m_engine)
            {
                return (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
            }
            m_speaker = true;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _CloseSpeaker()
        {
            m_speaker = false;
            return m_engine ? (int)ApolloVoiceErr.SUCCESS : (int)ApolloVoiceErr.APOLLO_VOICE_STATE_ERR;
        }

        public int _SetSpeakerVolume(int volume)
        {
            SpeakerVolume = Math.Max(0, Math.Min(volume, 100));
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _SetMemberCount(int count)
        {
            MemberCount = count;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _TestMic()
        {
            return MicAvailable ? (int)ApolloVoiceErr.SUCCESS : (int)ApolloVoiceErr.APOLLO_VOICE_NO_MIC;
        }

        // The microphone is silent.
        public int _GetMicLevel()
        {
            return 0;
        }

        public int _GetMemberState(int[] memberState)
        {
            if (!m_inRoom || memberState == null || memberState.Length < 2)
            {
                return 0;
            }
            memberState[0] = m_memberId;
            memberState[1] = m_mic && !m_paused ? 1 : 0;
            return 1;
        }

        public int _Pause()
        {
            m_paused = true;
            return (int)ApolloVoiceErr.SUCCESS;
        }

        public int _Resume()
        {
            m_paused = false;
            return (int)ApolloVoiceErr.SUCCESS;
        }
    }
}
