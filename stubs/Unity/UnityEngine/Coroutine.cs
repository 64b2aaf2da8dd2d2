// Stand-in for Unity's coroutines and yield instructions: resumed by the frame loop of World.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        /// <summary>Blocks until the wait can be decided this frame (a web request finishes within the frame that waits on it).</summary>
        internal virtual void Settle() { }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        static List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeAt;
        int steppedAt = -1;
        bool done;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, methodName = methodName };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine '" + (methodName ?? routine.GetType().Name) + "' couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            running.Add(c);
            c.Step();
            return c;
        }

        internal void Stop()
        {
            done = true;
            running.Remove(this);
        }

        internal static void StopWhere(Func<Coroutine, bool> match)
        {
            foreach (var c in running.Where(match).ToList()) c.Stop();
        }

        internal static void Reset() { running.Clear(); }

        /// <summary>Resumes every coroutine whose wait is over; at the end of the frame only those waiting for it.</summary>
        internal static void Resume(bool endOfFrame)
        {
            foreach (var c in running.ToList())
                if (!c.done && (c.waitingOn is WaitForEndOfFrame) == endOfFrame && (endOfFrame || c.steppedAt < Time.frameCount) && c.Ready()) c.Step();
        }

        bool Ready()
        {
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case Coroutine inner: return inner.done;
                case CustomYieldInstruction custom: custom.Settle(); return !custom.keepWaiting;
                default: return true;
            }
        }

        void Step()
        {
            steppedAt = Time.frameCount;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Stop(); Debug.LogException(e); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingOn = y;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }

    /// <summary>
    /// Plain fields the host advances each frame; in Unity all but timeScale are read-only.
    /// </summary>
    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }
}
