// Stand-in for UniRx's core (Observable, Subject, Unit, Disposable, Subscribe/AddTo): hands the Rx work to System.Reactive.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;
using RxObserver = System.Reactive.Observer;

namespace UniRx
{
    public struct Unit
    {
        public static Unit Default { get { return default(Unit); } }
        public override string ToString() { return "()"; }
    }

    public static class Disposable
    {
        public static IDisposable Create(Action disposeAction) { return System.Reactive.Disposables.Disposable.Create(disposeAction); }
    }

    public sealed class Subject<T> : IObserver<T>, IObservable<T>
    {
        readonly System.Reactive.Subjects.Subject<T> inner = new System.Reactive.Subjects.Subject<T>();
        public void OnNext(T value) { inner.OnNext(value); }
        public void OnError(Exception error) { inner.OnError(error); }
        public void OnCompleted() { inner.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return inner.Subscribe(observer); }
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    sealed class ConnectableObservable<T> : IConnectableObservable<T>
    {
        readonly System.Reactive.Subjects.IConnectableObservable<T> inner;
        public ConnectableObservable(System.Reactive.Subjects.IConnectableObservable<T> inner) { this.inner = inner; }
        public IDisposable Connect() { return inner.Connect(); }
        public IDisposable Subscribe(IObserver<T> observer) { return inner.Subscribe(observer); }
    }

    public static class Observable
    {
        public static IObservable<T> Return<T>(T value) { return Rx.Return(value); }
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { return Rx.Create(subscribe); }
        public static IObservable<T> Concat<T>(params IObservable<T>[] sources) { return Rx.Concat(sources); }
        public static IObservable<long> Timer(TimeSpan dueTime) { return Rx.Timer(dueTime, FrameScheduler.Instance); }
        public static IObservable<long> Interval(TimeSpan period) { return Rx.Interval(period, FrameScheduler.Instance); }

        public static IObservable<long> TimerFrame(int dueTimeFrameCount)
        {
            return Rx.Create<long>(o => FrameScheduler.AfterFrames(dueTimeFrameCount, () => { o.OnNext(0L); o.OnCompleted(); }));
        }

        public static IObservable<long> EveryUpdate()
        {
            return Rx.Create<long>(o => { long n = 0; return FrameScheduler.EveryFrame(() => { o.OnNext(n++); return true; }); });
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) { return Rx.Where(source, predicate); }
        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) { return Rx.Select(source, selector); }
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) { return Rx.SelectMany(source, selector); }
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, IObservable<TR> other) { return Rx.SelectMany(source, other); }
        public static IObservable<T> First<T>(this IObservable<T> source) { return Rx.FirstAsync(source); }
        public static IObservable<T> Take<T>(this IObservable<T> source, int count) { return Rx.Take(source, count); }
        public static IObservable<T> Skip<T>(this IObservable<T> source, int count) { return Rx.Skip(source, count); }
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) { return Rx.Do(source, onNext); }
        public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other) { return Rx.TakeUntil(source, other); }
        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target) { return Rx.TakeUntil(source, Triggers.ObservableTriggerExtensions.OnDestroyAsObservable(target)); }
        public static IObservable<T> AsObservable<T>(this IObservable<T> source) { return Rx.AsObservable(source); }
        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source) { return new ConnectableObservable<T>(Rx.Publish(source)); }
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime) { return Rx.Delay(source, dueTime, FrameScheduler.Instance); }

        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Rx.Create<T>(o =>
            {
                var all = new System.Reactive.Disposables.CompositeDisposable();
                Action<Action> later = a => { IDisposable d = null; d = FrameScheduler.AfterFrames(frameCount, () => { all.Remove(d); a(); }); all.Add(d); };
                all.Add(source.Subscribe(RxObserver.Create<T>(x => later(() => o.OnNext(x)), o.OnError, () => later(o.OnCompleted))));
                return all;
            });
        }

        public static IObservable<T> ThrottleFrame<T>(this IObservable<T> source, int frameCount)
        {
            return Rx.Create<T>(o =>
            {
                var timer = new System.Reactive.Disposables.SerialDisposable();
                T latest = default(T);
                bool has = false;
                var sub = source.Subscribe(RxObserver.Create<T>(
                    x => { latest = x; has = true; timer.Disposable = FrameScheduler.AfterFrames(frameCount, () => { has = false; o.OnNext(latest); }); },
                    e => { timer.Dispose(); o.OnError(e); },
                    () => { timer.Dispose(); if (has) { has = false; o.OnNext(latest); } o.OnCompleted(); }));
                return new System.Reactive.Disposables.CompositeDisposable(sub, timer);
            });
        }
    }

    public static class ObservableExtensions
    {
        static readonly Action<Exception> Rethrow = e => ExceptionDispatchInfo.Capture(e).Throw();
        static readonly Action Nop = () => { };

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return source.Subscribe(RxObserver.Create(onNext, Rethrow, Nop)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted) { return source.Subscribe(RxObserver.Create(onNext, Rethrow, onCompleted)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted) { return source.Subscribe(RxObserver.Create(onNext, onError, onCompleted)); }
    }

    public static class ObserveExtensions
    {
        // Polls from the next runner Update on: the first value comes there, so subscribers added right after Publish().Connect() still get it.
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector) where TSource : class
        {
            return Rx.Create<TProperty>(o =>
            {
                var unityObject = source as UnityEngine.Object;
                bool first = true;
                TProperty previous = default(TProperty);
                return FrameScheduler.EveryFrame(() =>
                {
                    if (source == null || ((object)unityObject != null && unityObject == null)) { o.OnCompleted(); return false; }
                    TProperty value;
                    try { value = propertySelector(source); }
                    catch (Exception e) { o.OnError(e); return false; }
                    if (first || !EqualityComparer<TProperty>.Default.Equals(value, previous)) { first = false; previous = value; o.OnNext(value); }
                    return true;
                });
            });
        }
    }

    public static class AsyncOperationExtensions
    {
        public static IObservable<T> AsObservable<T>(this T asyncOperation) where T : AsyncOperation
        {
            return Rx.Create<T>(o => FrameScheduler.EveryFrame(() =>
            {
                if (!asyncOperation.isDone) return true;
                o.OnNext(asyncOperation);
                o.OnCompleted();
                return false;
            }));
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            Triggers.ObservableDestroyTrigger.Of(gameObject).Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null) { disposable.Dispose(); return disposable; }
            return AddTo(disposable, gameObjectComponent.gameObject);
        }
    }
}
