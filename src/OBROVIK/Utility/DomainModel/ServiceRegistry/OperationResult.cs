/*
 * Reports whether an operation succeeded and, on failure, an optional error message.
 */
using System;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    public class OperationResult
    {
        public OperationResult(Boolean successResult = true)
        {
            SuccessResult = successResult;
        }


        /// <summary>
        /// Passing a message always marks failure; the boolean constructor defaults to success and
        /// leaves ErrorMessage null.
        /// </summary>
        public OperationResult(String errorMessage)
        {
            SuccessResult = false;
            ErrorMessage = errorMessage;
        }


        public Boolean SuccessResult { get; private set; }


        public String ErrorMessage { get; private set; }
    }
}
