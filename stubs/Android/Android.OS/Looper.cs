// Stand-in for Android's main thread (Android.OS.Looper/Handler): one message loop that runs
// lifecycle calls, input, posts and await continuations, in order, on the thread that runs it; it is
// not idle while the app's HTTP requests are in flight (HttpClient's active-requests counter).
using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        private readonly object gate = new object();
        private readonly List<(long due, long seq, Action action)> queue = new List<(long, long, Action)>();
        private long seq;
        private int pendingOperations;
        private int userWaits;
        private long activeRequests;
        private long lastRequestEnd;
        private long lastMessageEnd;
        private readonly MeterListener requests = new MeterListener();

        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => MainLooper;

        /// <summary>Errors thrown by messages the loop ran (the app would crash on them).</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        /// <summary>The synchronization context of the UI thread; await continuations come back through it.</summary>
        public SynchronizationContext Context { get; }

        private Looper()
        {
            Context = new LoopContext(this);
            requests.InstrumentPublished = (instrument, listener) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests") listener.EnableMeasurementEvents(instrument);
            };
            requests.SetMeasurementEventCallback<long>((instrument, change, tags, state) =>
            {
                lock (gate)
                {
                    activeRequests += change;
                    if (change < 0) lastRequestEnd = Now;
                    Monitor.PulseAll(gate);
                }
            });
            requests.Start();
        }

        /// <summary>
        /// A request that has just ended still has its answer read and its await continuation posted,
        /// and a message that has just run may still be starting one on the thread pool; the loop
        /// gives them this long before it counts as idle.
        /// </summary>
        private const long RequestSettleMillis = 50;
        private const long MessageSettleMillis = 30;

        internal static long Now => System.Environment.TickCount64;

        private const long LaterEventMillis = 5000;

        public void Post(Action action, long delayMillis = 0)
        {
            lock (gate)
            {
                queue.Add((Now + Math.Max(0, delayMillis), seq++, action));
                Monitor.PulseAll(gate);
            }
        }

        public void RemoveCallbacks(Action action)
        {
            lock (gate) queue.RemoveAll(m => m.action == action);
        }

        /// <summary>Drops every message still waiting, as when the app's process ends.</summary>
        public void DropPending()
        {
            lock (gate) queue.Clear();
        }

        /// <summary>
        /// An async operation that waits for the user (a picker the stand-in opens) does not keep
        /// the loop busy while it waits.
        /// </summary>
        internal void WaitingForUser(bool waiting)
        {
            lock (gate)
            {
                userWaits += waiting ? 1 : -1;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs due messages until nothing is left to run: no message waiting, no delayed message due
        /// within a few seconds, no async void operation still going and no HTTP request in flight.
        /// Returns false if the timeout came first.
        /// </summary>
        public bool RunUntilIdle(TimeSpan timeout)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Context);
            try
            {
                long end = Now + (long)timeout.TotalMilliseconds;
                while (true)
                {
                    Action next = null;
                    lock (gate)
                    {
                        int index = -1;
                        for (int i = 0; i < queue.Count; i++)
                            if (queue[i].due <= Now && (index < 0 || queue[i].seq < queue[index].seq)) index = i;
                        if (index >= 0)
                        {
                            next = queue[index].action;
                            queue.RemoveAt(index);
                        }
                        else
                        {
                            long settledAt = Math.Max(lastRequestEnd + RequestSettleMillis, lastMessageEnd + MessageSettleMillis);
                            bool settled = activeRequests == 0 && Now >= settledAt;
                            // A message due seconds from now (a review prompt in 30 s) is a later event, not part of this action.
                            if (pendingOperations <= userWaits && settled && queue.TrueForAll(m => m.due > Math.Min(end, Now + LaterEventMillis))) return true;
                            if (Now >= end) return false;
                            long wait = end - Now;
                            if (activeRequests == 0 && !settled) wait = Math.Min(wait, settledAt - Now);
                            foreach (var m in queue) wait = Math.Min(wait, Math.Max(1, m.due - Now));
                            Monitor.Wait(gate, (int)Math.Max(1, Math.Min(wait, 200)));
                            continue;
                        }
                    }
                    try { next(); }
                    catch (Exception e) { Errors.Add(e); Console.Error.WriteLine("E/AndroidRuntime: " + e); }
                    lock (gate) lastMessageEnd = Now;
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private sealed class LoopContext : SynchronizationContext
        {
            private readonly Looper looper;

            public LoopContext(Looper looper) => this.looper = looper;

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override void OperationStarted()
            {
                lock (looper.gate) looper.pendingOperations++;
            }

            public override void OperationCompleted()
            {
                lock (looper.gate)
                {
                    looper.pendingOperations--;
                    Monitor.PulseAll(looper.gate);
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;

        public Handler() : this(Looper.MainLooper) { }

        public Handler(Looper looper) => this.looper = looper;

        public bool Post(Action action)
        {
            looper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Post(action, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Action action) => looper.RemoveCallbacks(action);
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle other)
        {
            if (other != null) foreach (var pair in other.values) values[pair.Key] = pair.Value;
        }

        public ICollection<string> KeySet() => values.Keys;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void Remove(string key) => values.Remove(key);
        public bool IsEmpty => values.Count == 0;

        public void PutString(string key, string value) => values[key] = value;
        public void PutBoolean(string key, bool value) => values[key] = value;
        public void PutInt(string key, int value) => values[key] = value;
        public void PutLong(string key, long value) => values[key] = value;
        public void PutDouble(string key, double value) => values[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => values.TryGetValue(key, out var v) && v is long l ? l : defaultValue;
        public double GetDouble(string key, double defaultValue = 0) => values.TryGetValue(key, out var v) && v is double d ? d : defaultValue;
        public IList<string> GetStringArrayList(string key) => values.TryGetValue(key, out var v) ? v as IList<string> : null;

        public override string ToString() => "Bundle[" + string.Join(", ", values) + "]";
    }

    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public static class SystemClock
    {
        public static long ElapsedRealtime() => System.Environment.TickCount64;
    }
}
