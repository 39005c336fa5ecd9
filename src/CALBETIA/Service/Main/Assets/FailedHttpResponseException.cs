/*
 * Exception that carries the failed HttpResponseMessage so a catcher can inspect its status and
 * content.
 */
using System;
using System.Net.Http;

namespace CALBETIA.Service.Main.Assets
{
	internal sealed class FailedHttpResponseException : Exception
	{
		public HttpResponseMessage HttpResponseMessage { get; }

		public FailedHttpResponseException(HttpResponseMessage httpResponseMessage)
		{
			HttpResponseMessage = httpResponseMessage;
		}
	}
}
