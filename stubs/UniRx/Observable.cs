// Stand-in for UniRx: Observable.EveryUpdate, which calls its subscribers once a frame from the frame loop, and CompositeDisposable.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        static readonly List<Subscription> subscriptions = new List<Subscription>();

        static Observable()
        {
            EngineLoop.Frame += () =>
            {
                foreach (Subscription subscription in subscriptions.ToArray())
                {
                    if (subscriptions.Contains(subscription))
                    {
                        // Subscribers get Time.frameCount here. UniRx's EveryUpdate instead counts
                        // up from 0 for each subscription, one step a frame.
                        subscription.Next(Time.frameCount);
                    }
                }
            };
            EngineLoop.Resetting += subscriptions.Clear;
        }

        public static IObservable<long> EveryUpdate()
        {
            return new EveryUpdateObservable();
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new Observer<T>(onNext));
        }

        sealed class EveryUpdateObservable : IObservable<long>
        {
            public IDisposable Subscribe(IObserver<long> observer)
            {
                Subscription subscription = new Subscription(observer);
                subscriptions.Add(subscription);
                return subscription;
            }
        }

        sealed class Subscription : IDisposable
        {
            readonly IObserver<long> observer;

            internal Subscription(IObserver<long> observer)
            {
                this.observer = observer;
            }

            internal void Next(long frame)
            {
                try
                {
                    observer.OnNext(frame);
                }
                catch (Exception exception)
                {
                    Dispose();
                    Debug.LogException(exception);
                }
            }

            public void Dispose()
            {
                subscriptions.Remove(this);
            }
        }

        sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> onNext;

            internal Observer(Action<T> onNext)
            {
                this.onNext = onNext;
            }

            public void OnNext(T value)
            {
                onNext(value);
            }

            /// <summary>
            /// This is empty here. UniRx's Subscribe(onNext) rethrows the error by default.
            /// </summary>
            public void OnError(Exception error)
            {
            }

            public void OnCompleted()
            {
            }
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }

    public class CompositeDisposable : IDisposable
    {
        readonly List<IDisposable> disposables = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            disposables.Add(item);
        }

        public void Clear()
        {
            foreach (IDisposable disposable in disposables.ToArray())
            {
                disposable.Dispose();
            }
            disposables.Clear();
        }

        /// <summary>
        /// UniRx's CompositeDisposable also marks itself disposed and disposes items added later at
        /// once. This stub only clears, so a later Add keeps its item.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
