// Stand-in for Android.OS.Looper: the one UI thread of the app. The host starts it with StartMainThread();
// it runs queued actions in order under a SynchronizationContext, so `await` in the app returns to it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public partial class Looper : Java.Lang.Object
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        int busy;
        int pending;
        Thread thread;
        static Looper main;
        [ThreadStatic] static Looper current;

        public Looper() { }
        protected Looper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Looper MainLooper => main;
        public static Looper MyLooper() => current;
        public Thread Thread => thread;
        public bool IsCurrentThread => current == this;

        // Stand-in only: the crashes (unhandled exceptions) thrown by the queued actions.
        public static readonly List<Exception> Crashes = new List<Exception>();

        public static Looper StartMainThread()
        {
            if (main != null) return main;
            var looper = new Looper();
            var ready = new ManualResetEventSlim();
            looper.thread = new Thread(() =>
            {
                current = looper;
                SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(looper));
                ready.Set();
                foreach (var action in looper.queue.GetConsumingEnumerable())
                {
                    try { action(); }
                    catch (Exception e) { lock (Crashes) Crashes.Add(e); Console.Error.WriteLine("[crash] " + e); }
                    finally { Interlocked.Decrement(ref looper.busy); }
                }
            }) { IsBackground = true, Name = "main" };
            looper.thread.Start();
            ready.Wait();
            main = looper;
            return looper;
        }

        internal void Post(Action action)
        {
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        internal void PostDelayed(Action action, long delayMillis)
        {
            if (delayMillis <= 0) { Post(action); return; }
            // short delays (splash screens, debounces) count as pending work the host waits for
            bool counted = delayMillis <= 3000;
            if (counted) Interlocked.Increment(ref pending);
            var timer = new System.Threading.Timer(_ => { Post(action); if (counted) Interlocked.Decrement(ref pending); });
            timer.Change(delayMillis, Timeout.Infinite);
            lock (timers) timers.Add(timer);
        }
        readonly List<System.Threading.Timer> timers = new List<System.Threading.Timer>();

        internal void OperationStarted() => Interlocked.Increment(ref pending);
        internal void OperationCompleted() => Interlocked.Decrement(ref pending);

        // Stand-in only: runs the action on the UI thread and waits until the app is idle again
        // (queue empty, no async void method or short delayed post outstanding), at most timeoutMillis.
        public void RunAndWait(Action action, int timeoutMillis = 15000)
        {
            if (action != null) Post(action);
            WaitIdle(timeoutMillis);
        }

        public bool WaitIdle(int timeoutMillis = 15000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            int quiet = 0;
            while (DateTime.UtcNow < end)
            {
                if (Volatile.Read(ref busy) == 0 && Volatile.Read(ref pending) <= 0) { if (++quiet >= 3) return true; }
                else quiet = 0;
                Thread.Sleep(15);
            }
            return false;
        }

        // Stand-in only: runs a function on the UI thread and returns its result.
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrentThread) return func();
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() => { try { result = func(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw error;
            return result;
        }

        public void Quit() => queue.CompleteAdding();
        public void QuitSafely() => queue.CompleteAdding();
    }

    // Stand-in only: the SynchronizationContext of the UI thread.
    public sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper looper;
        public LooperSynchronizationContext(Looper looper) { this.looper = looper; }
        public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => looper.Invoke<object>(() => { d(state); return null; });
        public override void OperationStarted() => looper.OperationStarted();
        public override void OperationCompleted() => looper.OperationCompleted();
        public override SynchronizationContext CreateCopy() => this;
    }
}
