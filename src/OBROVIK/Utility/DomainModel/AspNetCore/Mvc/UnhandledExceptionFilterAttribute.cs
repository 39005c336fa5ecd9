/*
 * Turns any exception that escapes a controller into a bare 500 response. It first logs the
 * exception through a logger resolved from the IoC container, then echoes it to the console in
 * red.
 */
using System;
using System.Data.SqlClient;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.Ioc;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.Exceptions;
using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    public class UnhandledExceptionFilterAttribute : ExceptionFilterAttribute
    {
        /// <summary>
        /// The controller type given to the attribute, used only to name the source in the log and
        /// console text.
        /// </summary>
        private readonly Type type;

        public UnhandledExceptionFilterAttribute(Type type)
        {
            this.type = type;
        }

        public override void OnException(ExceptionContext context)
        {
            var logger = IoC.Instance().Get<ILogger<UnhandledExceptionFilterAttribute>>();
            logger.LogError($"Exception raised in controller {this.type} {context.Exception}");

            // The old colour is saved and restored so that later console output is not left red.
            var previousColor = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"{Environment.NewLine} Exception raised in controller {this.type} {Environment.NewLine} {context.Exception} {Environment.NewLine}");
            Console.ForegroundColor = previousColor;

            // Runs before the result is set, so if this call throws, context.Result is never
            // assigned and the 500 below does not happen.
            ExceptionsHelper.ThrowIfDatabaseNotAvaileble(context.Exception);

            context.Result = new StatusCodeResult(StatusCodes.Status500InternalServerError);
        }
    }
}
