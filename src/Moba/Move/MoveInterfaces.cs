/*
 * Declares the movement contracts. An agent has add and decrement disable-count calls plus an
 * enable query. Stop calls carry an int reason. Remote updates cover paths, positions and stops,
 * and self-driven runs go to a point or follow a path with a finish callback.
 */
using System.Collections.Generic;
using ZennoNo;
using UnityEngine;

namespace Moba.Move
{
    public interface MoveAgentInterface
    {
        void MA_DecDisableRefCount();
        void MA_AddDisableRefCount();
        bool MA_IsEnable();
    }

    public interface ObstructInterface
    {
        void DoObstructAvoid();
    }

    public delegate void OnFinishPathCallback();

    public interface RemoteInterface
    {
        /// <summary>
        /// ref lets the implementation replace the caller's array. count is passed separately from
        /// path.Length.
        /// </summary>
        void RemoteMoveByPath(ref Vector3[] path, int count);
        void RemoteSyncPos(Vector3 pos);
        void RemoteMoveStop(Vector3 pos);
    }

    public interface RunInterface
    {
        void StopRun(int reason);
    }

    public interface SelfInterface
    {
        void SelfStopRun(int reason);
        void RunToPostion(Vector3 pos, float mindis);
        void RunByPath(List<LogicVector3> path, OnFinishPathCallback callback);
    }
}

namespace Moba.Move.RunMethod
{
    public enum MethodType
    {
        TargetPoint = 0,
        ByPath = 1,
        Count = 2,
    }
}
