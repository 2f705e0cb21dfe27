// Stand-in for the engine's animation and particle components. Nothing is posed or drawn: a playing
// state's time follows Time.time at its speed, so playing, pausing (speed 0) and stopping read back.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Animation keeps one AnimationState per clip name: Play adds the default clip on demand,
    /// disables every other state and restarts the chosen one at time 0. Each state folds the
    /// Time.time that has passed into its stored time whenever speed or enabled changes, so reads
    /// of time stay continuous across pauses. ParticleSystem keeps only a start time and a pause
    /// flag.
    /// </summary>
    public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode = WrapMode.Default;
    }

    public class AnimationState
    {
        private float m_time;
        private float m_stamp;
        private float m_speed = 1f;
        internal bool m_playing;

        public AnimationClip clip;
        public string name;
        public WrapMode wrapMode;
        public float weight = 1f;
        public bool enabled { get { return m_playing; } set { Rebase(); m_playing = value; } }

        private void Rebase()
        {
            if (m_playing) m_time += (Time.time - m_stamp) * m_speed;
            m_stamp = Time.time;
        }

        public float time { get { return m_playing ? m_time + (Time.time - m_stamp) * m_speed : m_time; } set { m_time = value; m_stamp = Time.time; } }
        public float speed { get { return m_speed; } set { Rebase(); m_speed = value; } }
        public float length { get { return clip != null ? clip.length : 0f; } }
        internal bool Finished { get { return wrapMode != WrapMode.Loop && wrapMode != WrapMode.PingPong && wrapMode != WrapMode.ClampForever && (time >= length || time < 0f); } }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_states = new List<AnimationState>();

        public AnimationClip clip;
        public WrapMode wrapMode = WrapMode.Default;

        public AnimationState this[string name] { get { return m_states.Find(s => s.name == name); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            if (this[animation] == null && clip != null && clip.name == animation) AddClip(clip, animation);
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_states) if (s != state) s.enabled = false;
            state.time = 0f;
            state.enabled = true;
            return true;
        }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_states).GetEnumerator(); }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    // Evaluated as the engine does: cubic Hermite between keys, clamped outside them.
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length { get { return keys.Length; } }
        public Keyframe this[int index] { get { return keys[index]; } }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            if (time >= keys[keys.Length - 1].time) return keys[keys.Length - 1].value;
            int i = 0;
            while (time > keys[i + 1].time) i++;
            Keyframe a = keys[i], b = keys[i + 1];
            float dt = b.time - a.time;
            float t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }

    // Emits nothing; play, pause and stop states and the emission switch are kept.
    public class ParticleSystem : Component
    {
        private float m_playStart = -1f;
        private bool m_paused;

        public float duration = 5f;
        public bool loop = true;
        public float startDelay;
        public bool enableEmission = true;

        public bool isPlaying { get { return m_playStart >= 0f && !m_paused && (loop || Time.time - m_playStart < startDelay + duration); } }
        public bool isPaused { get { return m_paused; } }
        /// <summary>
        /// Gives 1 while playing with emission on and 0 otherwise, unlike the engine, which counts
        /// the live particles.
        /// </summary>
        public int particleCount { get { return isPlaying && enableEmission ? 1 : 0; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (!ps.m_paused || ps.m_playStart < 0f) ps.m_playStart = Time.time;
                ps.m_paused = false;
            }
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.m_paused = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) { ps.m_playStart = -1f; ps.m_paused = false; } }
        /// <summary>
        /// Does nothing here, unlike the engine, where Clear removes every live particle.
        /// </summary>
        public void Clear(bool withChildren) { }

        private ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
    }
}
