/*
 * Blocks the calling thread until an async delegate completes, then returns its result or rethrows
 * its exception without an AggregateException wrapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
    internal static class AsyncHelper
    {
        /// <summary>
        /// Starting work on the default thread-pool scheduler means the delegate's awaits don't try
        /// to resume on the blocked caller's synchronization context, which could otherwise
        /// deadlock.
        /// </summary>
        private static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            // StartNew yields a Task of Task, so Unwrap is needed for GetResult to wait for the
            // async work itself and not only for its start.
            return _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }
    }
}
