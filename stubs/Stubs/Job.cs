// Stand-in for MefBasic.Threading.Job, the background job class the library's WebRequestHelper
// uses; it holds only the members the library calls.
using System;
using System.Collections.Generic;
using System.Threading;

namespace MefBasic.Threading
{
    public class Job
    {
        private readonly Action<Job> _action;

        public Job(Action<Job> action)
        {
            _action = action;
            Store = new JobStore();
        }

        public JobStore Store { get; private set; }

        /// <summary>
        /// Runs the action on a background thread and returns when it has finished.
        /// </summary>
        public void StartBlocked()
        {
            var thread = new Thread(() => _action(this)) { IsBackground = true };
            thread.Start();
            thread.Join();
        }
    }

    public class JobStore
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void Add(object value, string key)
        {
            lock (_values) _values[key] = value;
        }

        public bool ContainsKey(string key)
        {
            lock (_values) return _values.ContainsKey(key);
        }

        public object GetObject(string key)
        {
            lock (_values) return _values[key];
        }
    }
}
