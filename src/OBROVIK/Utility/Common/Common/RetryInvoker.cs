/*
 * Runs a delegate up to retryCount times with a sleep of retryInterval between tries, stopping on
 * success, on an expected result or when a condition holds. Exception-based overloads retry only
 * when the thrown type is listed and rethrow on the last try. Result- and condition-based
 * overloads let exceptions escape at once and return the last result once tries run out. Action
 * overloads wrap the delegate in a Func returning null and forward; overloads taking
 * transitOperation call it before every try after the first to get a new parameter.
 */
using System;
using System.Linq;
using System.Threading;

namespace OBROVIK.Utility.Common.Common
{
    public class RetryInvoker
    {
        /// <summary>
        /// Invokes an operation until a specified count has reached, or until no exception is thrown.
        /// </summary>
        public static void InvokeOperation(Action retryOperation, TimeSpan retryInterval, int retryCount, params Type[] expectedExceptionTypes)
        {
            Func<object> operation = () =>
            {
                retryOperation.Invoke();
                return null;
            };

            // Type[] matches the exception-based overload's params array exactly, so that overload
            // wins over the expected-results one.
            InvokeOperation(operation, retryInterval, retryCount, expectedExceptionTypes);
        }

        /// <summary>
        /// The caller's parameter is passed by value here, so transit values reach the operation
        /// but not the caller.
        /// </summary>
        public static void InvokeOperation<TParameter>(Action<TParameter> retryOperation, TParameter parameter, ref Func<TParameter> transitOperation, TimeSpan retryInterval, int retryCount, params Type[] expectedExceptionTypes)
        {

            Func<TParameter, object> operation = (op) =>
            {
                retryOperation.Invoke(op);
                return null;
            };

            InvokeOperation(operation, ref parameter, transitOperation, retryInterval, retryCount, expectedExceptionTypes);

        }


        /// <summary>
        /// Invokes an operation multiple times, until a specified count has reached, or until a condition is met.
        /// </summary>
        public static void InvokeOperation(Action retriableOperation, TimeSpan retryInterval, int retryCount, Func<bool> condition)
        {
            Func<object> operation = () =>
            {
                retriableOperation.Invoke();
                return null;
            };

            // The condition ignores the operation's null result and only asks the caller's
            // predicate.
            Func<object, bool> conditionOperation = (result) => condition.Invoke();

            InvokeOperation(operation, retryInterval, retryCount, conditionOperation);
        }

        /// <summary>
        /// Invokes an operation until a specified count has reached, or until no exception is thrown.
        /// </summary>
        public static T InvokeOperation<T>(Func<T> retriableOperation, TimeSpan retryInterval, int retryCount, params Type[] expectedExceptionTypes)
        {
            int invokedCount = 0;

            // Pre-increment makes invokedCount 1 on the first try; a retryCount of zero or less
            // never runs the body and reaches the final throw.
            while (++invokedCount <= retryCount)
            {
                try
                {
                    return retriableOperation.Invoke();
                }
                catch (Exception ex)
                {
                    // With retryCount 3 and an expected type, tries 1 and 2 sleep and retry, and
                    // try 3 rethrows whatever it throws.
                    if (invokedCount == retryCount || !HasExpected(ex, expectedExceptionTypes))
                        throw;
                    Thread.Sleep(retryInterval);
                }
            }

            throw new Exception("This exception statement should never be thrown.");
        }

        /// <summary>
        /// Invokes an operation until a specified count has reached, or until no exception is thrown.
        /// </summary>
        public static TResult InvokeOperation<TParameter, TResult>(Func<TParameter, TResult> retriableOperation, ref TParameter parameter, Func<TParameter> transitOperation, TimeSpan retryInterval, int retryCount, params Type[] expectedExceptionTypes)
        {
            int invokedCount = 0;

            while (++invokedCount <= retryCount)
            {
                try
                {
                    // The first try uses the caller's parameter; later tries replace it through
                    // ref with the transit value, so the caller ends up holding the value of the
                    // last try.
                    if (invokedCount == 1)
                        return retriableOperation.Invoke(parameter);
                    else
                    {
                        // An exception from transitOperation is caught and retried like one from
                        // the operation.
                        parameter = transitOperation.Invoke();
                        return retriableOperation.Invoke(parameter);
                    }

                }
                catch (Exception ex)
                {
                    if (invokedCount == retryCount || !HasExpected(ex, expectedExceptionTypes))
                        throw;
                    Thread.Sleep(retryInterval);
                }
            }

            throw new Exception("This exception statement should never be thrown.");
        }

        /// <summary>
        /// Invokes an operation multiple time, until a specified count has reached or then result is as expected.
        /// </summary>
        public static T InvokeOperation<T>(Func<T> retriableOperation, TimeSpan retryInterval, int retryCount, params T[] expectedResults)
        {
            int invokedCount = 0;

            while (++invokedCount <= retryCount)
            {
                var result = retriableOperation.Invoke();

                // An empty expectedResults never matches, so all tries run; a non-matching final
                // result is returned, not thrown.
                if (invokedCount == retryCount || expectedResults.Any(tr => tr.Equals(result)))
                    return result;

                Thread.Sleep(retryInterval);
            }

            throw new Exception("This exception statement should never be thrown.");
        }

        public static TResult InvokeOperation<TParameter, TResult>(Func<TParameter, TResult> retriableOperation, ref TParameter parameter, Func<TParameter> transitOperation, TimeSpan retryInterval, int retryCount, params TResult[] expectedResults)
        {
            int invokedCount = 0;

            while (++invokedCount <= retryCount)
            {

                // There is no try here, so exceptions from transitOperation or the operation
                // escape at once.
                if (invokedCount != 1)
                    parameter = transitOperation.Invoke();

                var result = retriableOperation.Invoke(parameter);

                if (invokedCount == retryCount || expectedResults.Any(tr => tr.Equals(result)))
                    return result;

                Thread.Sleep(retryInterval);
            }

            throw new Exception("This exception statement should never be thrown.");
        }
        /// <summary>
        /// Invokes an operation multiple time, until a specified count has reached or condition is met.
        /// </summary>
        public static T InvokeOperation<T>(Func<T> retriableOperation, TimeSpan retryInterval, int retryCount, Func<T, bool> condition)
        {
            int invokedCount = 0;

            while (++invokedCount <= retryCount)
            {
                var result = retriableOperation.Invoke();

                // Exceptions from the operation or the condition propagate immediately; only the
                // result drives a retry.
                if (invokedCount == retryCount || condition.Invoke(result))
                    return result;


                Thread.Sleep(retryInterval);
            }

            throw new Exception("This exception statement should never be thrown.");
        }

        public static TResult InvokeOperation<TParameter, TResult>(Func<TParameter, TResult> retriableOperation, ref TParameter parameter, Func<TParameter> transitOperation, TimeSpan retryInterval, int retryCount, Func<TResult, bool> condition)
        {
            int invokedCount = 0;

            while (++invokedCount <= retryCount)
            {
                if (invokedCount != 1)
                    parameter = transitOperation.Invoke();

                var result = retriableOperation.Invoke(parameter);

                if (invokedCount == retryCount || condition.Invoke(result))
                    return result;

                Thread.Sleep(retryInterval);
            }

            throw new Exception("This exception statement should never be thrown.");
        }

        /// <summary>
        /// Types must match exactly, so a subclass of a listed type is not retried, and an empty
        /// list means nothing is retried.
        /// </summary>
        private static bool HasExpected(Exception ex, params Type[] expectedExceptionTypes)
        {
            if (expectedExceptionTypes.All(type => type != ex.GetType()))
                return false;

            return true;
        }
    }
}
