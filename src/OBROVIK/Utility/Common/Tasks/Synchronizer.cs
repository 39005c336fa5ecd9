/*
 * Helpers that bridge synchronous and asynchronous code. Wait blocks the caller until a task
 * finishes. RunWithExceptionHandlingAsync runs an action in the background and sends its
 * exceptions to a callback. The nested SingleThreadedSynchronizationContext runs posted callbacks
 * one at a time on the thread that calls BeginMessageLoop, until the job posted by EndMessageLoop
 * runs.
 */
namespace OBROVIK.Utility.Common.Tasks
{
    public class Synchronizer
    {
        public static void Wait(Task task)
        {
            // The await runs on a thread-pool thread with no synchronization context, so the
            // continuation does not need the blocked caller's thread. t.Wait rethrows a failure
            // wrapped in AggregateException.
            var t = Task.Run(async delegate
            {
                await task;
            });
            t.Wait();
        }

        /// <summary>
        /// Why not synchronous: 
        /// https://stackoverflow.com/questions/14625764/string-to-int-error-thread-exit-with-code-259-from-process-w3wp-exe-clr-v
        /// https://stackoverflow.com/questions/30909169/an-await-inside-an-lock-block-and-synchronous-lambda
        /// </summary>
        /// <param name="action"></param>
        /// <param name="exceptionHandler"></param>
        /// <returns></returns>
        public static Task RunWithExceptionHandlingAsync(Action action, Action<Exception> exceptionHandler)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (exceptionHandler == null)
            {
                throw new ArgumentNullException(nameof(exceptionHandler));
            }

            // Exceptions from action are passed to exceptionHandler inside the task, so the
            // returned task faults only if the handler itself throws.
            Task task = Task.Factory.StartNew(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    exceptionHandler(ex);
                }
            });

            return task;
        }

        private class SingleThreadedSynchronizationContext : SynchronizationContext
        {
            private bool _isDone;
            private Exception _executingException;
            private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
            private readonly Queue<Tuple<SendOrPostCallback, object>> _jobs = new Queue<Tuple<SendOrPostCallback, object>>();

            public Exception Exc
            {
                set { _executingException = value; }
                private get => _executingException;
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                throw new NotSupportedException("We cannot send to our same thread");
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_jobs)
                {
                    _jobs.Enqueue(Tuple.Create(d, state));
                }

                // An AutoResetEvent stays signaled until one WaitOne consumes it, so a Post that
                // lands between the loop's empty check and WaitOne still wakes the loop.
                _autoResetEvent.Set();
            }

            public void EndMessageLoop()
            {
                // Sets the flag through the queue, so it runs on the loop thread after every job
                // posted before it.
                Post(_ => _isDone = true, null);
            }

            public void BeginMessageLoop()
            {
                while (!_isDone)
                {
                    Tuple<SendOrPostCallback, object> task = null;
                    lock (_jobs)
                    {
                        if (_jobs.Count > 0)
                        {
                            task = _jobs.Dequeue();
                        }
                    }

                    if (task != null)
                    {
                        // Jobs run outside the lock, so a callback can Post more work. Exc is set
                        // from outside; once it is non-null, the loop stops after the current job
                        // by throwing.
                        task.Item1(task.Item2);
                        if (Exc != null)
                        {
                            throw new AggregateException("TaskHelper.Run method threw an exception.", Exc);
                        }
                    }
                    else
                    {
                        _autoResetEvent.WaitOne();
                    }
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                // Returns itself, so every copy shares one queue and one loop.
                return this;
            }
        }
    }
}
