// Stand-in for UniRx.Triggers: hidden components on the GameObject turn engine messages into streams that complete on destroy.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx.Triggers
{
    // State lives in a table keyed by the component, so a clone made by Instantiate starts with none (Unity does not copy it either).
    abstract class ObservableTriggerBase<T> : MonoBehaviour
    {
        static readonly ConditionalWeakTable<ObservableTriggerBase<T>, System.Reactive.Subjects.Subject<T>> subjects = new ConditionalWeakTable<ObservableTriggerBase<T>, System.Reactive.Subjects.Subject<T>>();

        internal IObservable<T> Stream { get { return subjects.GetValue(this, _ => new System.Reactive.Subjects.Subject<T>()); } }

        protected void Raise(T value)
        {
            System.Reactive.Subjects.Subject<T> s;
            if (subjects.TryGetValue(this, out s)) s.OnNext(value);
        }

        protected virtual void OnDestroy()
        {
            System.Reactive.Subjects.Subject<T> s;
            if (subjects.TryGetValue(this, out s)) s.OnCompleted();
        }

        internal static IObservable<T> Of<TTrigger>(Component component) where TTrigger : ObservableTriggerBase<T>
        {
            if (component == null || component.gameObject == null) return Rx.Empty<T>();
            var trigger = component.GetComponent<TTrigger>();
            if (trigger == null) trigger = component.gameObject.AddComponent<TTrigger>();
            return trigger.Stream;
        }
    }

    sealed class ObservableUpdateTrigger : ObservableTriggerBase<Unit> { void Update() { Raise(Unit.Default); } }
    sealed class ObservableLateUpdateTrigger : ObservableTriggerBase<Unit> { void LateUpdate() { Raise(Unit.Default); } }
    sealed class ObservableFixedUpdateTrigger : ObservableTriggerBase<Unit> { void FixedUpdate() { Raise(Unit.Default); } }
    sealed class ObservableTriggerEnterTrigger : ObservableTriggerBase<Collider> { void OnTriggerEnter(Collider other) { Raise(other); } }
    sealed class ObservableCollisionEnterTrigger : ObservableTriggerBase<Collision> { void OnCollisionEnter(Collision collision) { Raise(collision); } }

    sealed class ObservableDestroyTrigger : ObservableTriggerBase<Unit>
    {
        static readonly ConditionalWeakTable<ObservableDestroyTrigger, List<IDisposable>> owned = new ConditionalWeakTable<ObservableDestroyTrigger, List<IDisposable>>();

        internal static ObservableDestroyTrigger Of(GameObject gameObject)
        {
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            return trigger == null ? gameObject.AddComponent<ObservableDestroyTrigger>() : trigger;
        }

        /// <summary>
        /// UniRx disposes at once anything added after the trigger's OnDestroy has run; this stub
        /// only stores it, and the list is disposed only in OnDestroy.
        /// </summary>
        internal void Add(IDisposable disposable) { owned.GetValue(this, _ => new List<IDisposable>()).Add(disposable); }

        protected override void OnDestroy()
        {
            Raise(Unit.Default);
            base.OnDestroy();
            List<IDisposable> list;
            if (!owned.TryGetValue(this, out list)) return;
            owned.Remove(this);
            foreach (var d in list) d.Dispose();
        }
    }

    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> UpdateAsObservable(this Component component) { return ObservableTriggerBase<Unit>.Of<ObservableUpdateTrigger>(component); }
        public static IObservable<Unit> LateUpdateAsObservable(this Component component) { return ObservableTriggerBase<Unit>.Of<ObservableLateUpdateTrigger>(component); }
        public static IObservable<Unit> FixedUpdateAsObservable(this Component component) { return ObservableTriggerBase<Unit>.Of<ObservableFixedUpdateTrigger>(component); }
        public static IObservable<Collider> OnTriggerEnterAsObservable(this Component component) { return ObservableTriggerBase<Collider>.Of<ObservableTriggerEnterTrigger>(component); }
        public static IObservable<Collision> OnCollisionEnterAsObservable(this Component component) { return ObservableTriggerBase<Collision>.Of<ObservableCollisionEnterTrigger>(component); }

        public static IObservable<Unit> OnDestroyAsObservable(this Component component)
        {
            if (component == null || component.gameObject == null) return Rx.Return(Unit.Default);
            return ObservableDestroyTrigger.Of(component.gameObject).Stream;
        }
    }
}
