// Stand-in for UniRx's main-thread scheduler and dispatcher: time and frame work runs in a hidden runner's Update on the engine's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using UnityEngine;

namespace UniRx
{
    sealed class FrameScheduler : IScheduler
    {
        sealed class Item { public long due; public Func<bool> tick; public bool dead; }

        public static readonly FrameScheduler Instance = new FrameScheduler();
        static readonly List<Item> items = new List<Item>();
        static FrameRunner runner;
        static readonly DateTimeOffset Epoch = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

        static FrameScheduler()
        {
            Engine.OnReset += () => { items.Clear(); runner = null; };
        }

        static long Millis { get { return (long)Math.Round(Time.time * 1000.0); } }

        static IDisposable Add(long due, Func<bool> tick)
        {
            if (runner == null)
            {
                var go = new GameObject("UniRxFrameRunner");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<FrameRunner>();
            }
            var item = new Item { due = due, tick = tick };
            items.Add(item);
            return Disposable.Create(() => item.dead = true);
        }

        // tick runs once every frame, beginning with the next runner Update, until it returns false or is disposed.
        internal static IDisposable EveryFrame(Func<bool> tick) { return Add(long.MinValue, tick); }

        // action runs on the (frameCount + 1)th runner Update from now, as UniRx's frame counters do.
        internal static IDisposable AfterFrames(int frameCount, Action action)
        {
            int left = frameCount;
            return EveryFrame(() => { if (left-- > 0) return true; action(); return false; });
        }

        internal static void Tick()
        {
            long now = Millis;
            var due = items.Where(i => !i.dead && i.due <= now).OrderBy(i => i.due).ToList();
            while (due.Count > 0)
            {
                foreach (var item in due)
                {
                    if (item.dead) continue;
                    try { if (!item.tick()) item.dead = true; }
                    catch (Exception e) { item.dead = true; Debug.LogException(e); }
                }
                // timed work that became due during this tick (e.g. a zero delay) runs now; frame work waits for the next frame
                due = items.Where(i => !i.dead && i.due != long.MinValue && i.due <= now).OrderBy(i => i.due).ToList();
            }
            items.RemoveAll(i => i.dead);
        }

        public DateTimeOffset Now { get { return Epoch.AddTicks(Millis * TimeSpan.TicksPerMillisecond); } }

        public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, TimeSpan.Zero, action);
        }

        public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            return Schedule(state, dueTime - Now, action);
        }

        public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            var inner = new System.Reactive.Disposables.SingleAssignmentDisposable();
            var slot = Add(Millis + Math.Max(0L, (long)Math.Round(dueTime.TotalMilliseconds)), () => { inner.Disposable = action(this, state); return false; });
            return new System.Reactive.Disposables.CompositeDisposable(slot, inner);
        }
    }

    sealed class FrameRunner : MonoBehaviour
    {
        void Update() { FrameScheduler.Tick(); }
    }
}
