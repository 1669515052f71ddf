// Stand-in for Android.OS.AsyncTask / AsyncTask<TParams, TProgress, TResult>: OnPreExecute on the caller's thread,
// DoInBackground on a worker thread, OnPostExecute (or OnCancelled) and progress back on the UI thread.
// The main looper counts the work as pending, so the host waits for it.
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
    public abstract partial class AsyncTask : Java.Lang.Object
    {
        protected AsyncTask() { }
        protected AsyncTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        volatile bool cancelled;
        public bool IsCancelled => cancelled;
        public AsyncTask.Status GetStatus() => status;
        internal AsyncTask.Status status = AsyncTask.Status.Pending;

        public sealed partial class Status : Java.Lang.Object
        {
            readonly int value;
            Status(int value) { this.value = value; }
            public static readonly Status Pending = new Status(0), Running = new Status(1), Finished = new Status(2);
            public override string ToString() => value == 0 ? "PENDING" : value == 1 ? "RUNNING" : "FINISHED";
        }

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] native_parms);
        protected virtual void OnPreExecute() { }
        protected virtual void OnPostExecute(Java.Lang.Object result) { }
        protected virtual void OnProgressUpdate(params Java.Lang.Object[] native_values) { }
        protected virtual void OnCancelled() { }
        protected void PublishProgress(params Java.Lang.Object[] values) { var m = Looper.MainLooper; if (m == null) OnProgressUpdate(values); else m.Post(() => OnProgressUpdate(values)); }
        public bool Cancel(bool mayInterruptIfRunning) { if (status == Status.Finished) return false; cancelled = true; return true; }

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            Run(() => DoInBackground(@params), r => OnPostExecute(r));
            return this;
        }

        internal void Run<T>(Func<T> background, Action<T> post)
        {
            if (status != Status.Pending) throw new Java.Lang.IllegalStateException("Cannot execute task: the task is already running.");
            status = Status.Running;
            OnPreExecute();
            var main = Looper.MainLooper;
            main?.OperationStarted();
            Task.Run(() =>
            {
                try
                {
                    var result = background();
                    Action done = () => { status = Status.Finished; if (cancelled) OnCancelled(); else post(result); };
                    if (main == null) done(); else main.Post(done);
                }
                catch (Exception e) { status = Status.Finished; lock (Looper.Crashes) Looper.Crashes.Add(e); Console.Error.WriteLine("[crash] " + e); }
                finally { main?.OperationCompleted(); }
            });
        }

        public static void Execute(Java.Lang.IRunnable runnable) => Task.Run(() => runnable.Run());
    }

    public abstract partial class AsyncTask<TParams, TProgress, TResult> : AsyncTask
    {
        protected AsyncTask() { }
        protected AsyncTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected abstract TResult RunInBackground(params TParams[] @params);
        protected virtual void OnPostExecute(TResult result) { }
        protected virtual void OnProgressUpdate(params TProgress[] values) { }
        protected void PublishProgress(params TProgress[] values) { var m = Looper.MainLooper; if (m == null) OnProgressUpdate(values); else m.Post(() => OnProgressUpdate(values)); }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] native_parms) => null;

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            Run(() => RunInBackground(@params), r => OnPostExecute(r));
            return this;
        }
    }
}
