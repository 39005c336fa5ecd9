/*
 * Mutable result object pairing a Result and Reason with an optional HTML response body and a list
 * of certificate entries.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Certificates.Models
{
    public class OperationResult
    {
        private Result result;
        private Reason reason;
        private String htmlResponse;
        private List<CertificateInfo> certificates;

        /// <summary>
        /// Leaves every field at its default: Result and Reason at their zero value, HtmlResponse
        /// and Certificates null.
        /// </summary>
        public OperationResult()
        {
        }

        public OperationResult(Result result, Reason reason)
        {
            this.result = result;
            this.reason = reason;
        }

        public OperationResult(Result result, Reason reason, String htmlResponse)
        {
            this.result = result;
            this.reason = reason;
            this.htmlResponse = htmlResponse;
        }

        public Result Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        public Reason Reason
        {
            get { return this.reason; }
            set { this.reason = value; }
        }

        public String HtmlResponse
        {
            get { return this.htmlResponse; }
            set { this.htmlResponse = value; }
        }

        /// <summary>
        /// No constructor sets this, so it stays null until assigned.
        /// </summary>
        public List<CertificateInfo> Certificates
        {
            get { return this.certificates; }
            set { this.certificates = value; }
        }

        /// <summary>
        /// Prints only the length of the HTML, not its content; a 1200-character page gives
        /// "HtmlResponse.Length =1200" and a null response gives 0.
        /// </summary>
        public override string ToString()
        {
            return
                $"{{Result = {Result}, Reason = {Reason}, HtmlResponse.Length ={(HtmlResponse != null ? HtmlResponse.Length : 0)}}}";
        }
    }
}
