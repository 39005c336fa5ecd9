/*
 * Builds a MIME email from an EmailModel and SMTP settings and sends it with MailKit, or only
 * opens an SMTP session to test the settings. Send takes the settings from its argument, or from a
 * GET to the system configuration service found through the registry. It then builds the message
 * and hands both to SendEmailMessage. TestConnection passes a null message, so the same
 * validation, connect and authentication path runs without sending anything. Failures in connect,
 * authenticate and send come back as an EmailSendResult with a Reason code instead of escaping as
 * exceptions.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using Microsoft.Extensions.Logging;
using MimeKit;
using MimeKit.Text;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Common;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Registry = OBROVIK.Utility.Communication.Clients.Abstract.IRegistryClient;

namespace OBROVIK.Utility.Common.Email
{
    public class EmailSender : IEmailSender
    {
        /// <summary>
        /// This is the inclusive range accepted for SmtpServerSettings.Port. A value of 0 or 65536
        /// fails the check in SendEmailMessage with Reason.PortNumberIsInvalid.
        /// </summary>
        private const int MinPortValue = 1;
        private const int MaxPortValue = 65535;

        /// <summary>
        /// The logger is resolved from the IoC container when the instance is constructed.
        /// </summary>
        private readonly ILogger<EmailSender> logger = IoC.Instance().Get<ILogger<EmailSender>>();

        /// <summary>
        /// When smtpSettings is passed, it is used as is and no settings GET is made, but the
        /// registry lookup below runs either way.
        /// </summary>
        public EmailSendResult Send(EmailModel email, SmtpServerSettings? smtpSettings = null)
        {
            logger.LogDebug($"Send({email}): started");

            // The route is built from the configuration service endpoint. .Result blocks until the
            // registry answers.
            Registry registry = IoC.Instance().Get<Registry>();
            string? ManagementService = SystemConfigurationRoutes.SystemConfigurationRouteHelper(
                                        registry.GetService(ServiceName.SystemConfigurationService).Result.ServiceEndpoint.ToString(),
                                                                              "smtp-server-settings-internal");
            // If the GET yields null, no message is built and SendEmailMessage returns Failed with
            // no Reason.
            SmtpServerSettings? smtpServer = smtpSettings ?? PostHelper.GetRequest<SmtpServerSettings>(ManagementService).Result;
            MimeMessage? message = smtpServer is null ? null : GenerateEmailMessage(email, smtpServer);
            return SendEmailMessage(smtpServer, message);
        }

        /// <summary>
        /// Maps the send result onto the connection test contract: Success becomes Succeeded and
        /// anything else becomes Failed. Reason and ErrorMessage carry over, and null settings
        /// yield Failed.
        /// </summary>
        public ConnectionTestResult TestConnection(SmtpServerSettings? smtpServerSettings)
        {
            EmailSendResult sendResult = SendEmailMessage(smtpServerSettings, null);

            return new ConnectionTestResult
            {
                Status = sendResult.Status == ExecutionStatus.Success ? Status.Succeeded : Status.Failed,
                Reason = sendResult.Reason,
                Description = sendResult.ErrorMessage,
            };
        }

        /// <summary>
        /// Checks run in this order: null settings, empty address, then port range, so the first
        /// failing check decides the Reason. After that the method connects, optionally
        /// authenticates, sends when a message is given, and disconnects.
        /// </summary>
        private EmailSendResult SendEmailMessage(SmtpServerSettings? smtpServer, MimeMessage? message)
        {
            // Every path through the try block or one of its catch clauses assigns this variable
            // before the finally block reads result.Status.
            EmailSendResult result = null!;

            if (smtpServer is null)
            {
                logger.LogWarning($"SendEmailMessage(): SMTP server settings aren't specified");

                return new EmailSendResult
                {
                    Status = ExecutionStatus.Failed,
                    ErrorMessage = "SMTP server settings aren't specified",
                };
            }

            logger.LogDebug($"SendEmailMessage(): SMTP settings: server = '{smtpServer.Address}:{smtpServer.Port}', " +
                            $"SMTP security = {smtpServer.SmtpSecurity}, " +
                            $"Authentication protocol = {smtpServer.AuthenticationProtocol}");

            if (string.IsNullOrEmpty(smtpServer.Address))
            {
                logger.LogError($"SendEmailMessage(): Operation failed. Unable to send email: SMTP server address is not specified");

                return new EmailSendResult
                {
                    Status = ExecutionStatus.Failed,
                    Reason = Reason.ServerAddressIsNotSpecified,
                    ErrorMessage = "SMTP server settings aren't specified",
                };
            }

            if (smtpServer.Port < MinPortValue || smtpServer.Port > MaxPortValue)
            {
                logger.LogError($"SendEmailMessage(): Operation failed. Unable to send email: SMTP server port number is invalid");

                return new EmailSendResult
                {
                    Status = ExecutionStatus.Failed,
                    Reason = Reason.PortNumberIsInvalid,
                    ErrorMessage = "SMTP server port number is invalid",
                };
            }

            bool validateCertificate = smtpServer.ValidateCertificate;
            RemoteCertificateValidationCallback certificateValidationCallback =
                (sender, certificate, chain, sslPolicyErrors) =>
                    !validateCertificate || ValidateServerCertificate(sender, certificate, chain, sslPolicyErrors);

            // The client is disposed at the end of this block, after the finally clause has
            // removed the callback.
            using (SmtpClient client = new SmtpClient())
            {
                client.ServerCertificateValidationCallback += certificateValidationCallback;
                client.SslProtocols |= SslProtocols.Tls13;
                client.SslProtocols |= SslProtocols.Tls12;
                client.SslProtocols |= SslProtocols.Tls11;

                try
                {
                    // SmtpSecurity selects MailKit's connect mode. SslTls uses Auto, StartTls
                    // requires STARTTLS, and any other value, such as Off, connects without TLS.
                    if (smtpServer.SmtpSecurity == SmtpSecurity.SslTls)
                    {
                        client.Connect(smtpServer.Address, smtpServer.Port, SecureSocketOptions.Auto);
                    }
                    else if (smtpServer.SmtpSecurity == SmtpSecurity.StartTls)
                    {
                        client.Connect(smtpServer.Address, smtpServer.Port, SecureSocketOptions.StartTls);
                    }
                    else
                    {
                        client.Connect(smtpServer.Address, smtpServer.Port, SecureSocketOptions.None);
                    }

                    // Only positive values override the client's timeout; 0 or a negative value
                    // leaves the client default in place.
                    if (smtpServer.Timeout > 0)
                    {
                        client.Timeout = smtpServer.Timeout;
                    }

                    // Removing XOAUTH2 keeps Authenticate from choosing that mechanism, which
                    // expects an OAuth token rather than the password passed below.
                    client.AuthenticationMechanisms.Remove("XOAUTH2");

                    if (smtpServer.AuthenticationProtocol != SmtpAuthenticationProtocol.Off)
                    {
                        // The stored password is encrypted and is decrypted here only when
                        // authentication is on. With AuthenticationProtocol Off, the password is
                        // never read.
                        IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;
                        string password = encryption.Decrypt(smtpServer.AuthenticationPassword);

                        client.Authenticate(smtpServer.AuthenticationUserName, password);
                    }

                    // TestConnection passes null here, so the session checks connectivity and
                    // credentials without sending mail.
                    if (message is not null)
                    {
                        client.Send(message);
                    }

                    // Passing quit: true sends the SMTP QUIT command before the connection is
                    // closed.
                    client.Disconnect(quit: true);

                    logger.LogDebug($"SendEmailMessage(): Connection with '{smtpServer.Address}:{smtpServer.Port}' succeeded. Action performed");

                    result = new EmailSendResult
                    {
                        Status = ExecutionStatus.Success,
                    };
                }
                catch (SocketException ex)
                {
                    logger.LogError($"SendEmailMessage(): SocketException occurred during connection with '{smtpServer.Address}:{smtpServer.Port}': {ex}");

                    // A socket timeout is reported as TimeoutReached. Every other socket error,
                    // such as a refused connection or an unknown host, is reported as
                    // UnableToConnect.
                    if (ex.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)
                    {
                        result = new EmailSendResult
                        {
                            Status = ExecutionStatus.Failed,
                            Reason = Reason.TimeoutReached,
                            ErrorMessage = ex.Message,
                        };
                    }
                    else
                    {
                        result = new EmailSendResult
                        {
                            Status = ExecutionStatus.Failed,
                            Reason = Reason.UnableToConnect,
                            ErrorMessage = ex.Message,
                        };
                    }
                }
                catch (MailKit.Security.AuthenticationException ex)
                {
                    // Both MailKit authentication failures map to AuthenticationFailed, and the
                    // exception message passes through as ErrorMessage.
                    logger.LogError($"SendEmailMessage(): AuthenticationException occurred during connection with '{smtpServer.Address}:{smtpServer.Port}': {ex}");

                    result = new EmailSendResult
                    {
                        Status = ExecutionStatus.Failed,
                        Reason = Reason.AuthenticationFailed,
                        ErrorMessage = ex.Message,
                    };
                }
                catch (MailKit.ServiceNotAuthenticatedException ex)
                {
                    logger.LogError($"SendEmailMessage(): ServiceNotAuthenticatedException occurred during connection with '{smtpServer.Address}:{smtpServer.Port}': {ex}");

                    result = new EmailSendResult
                    {
                        Status = ExecutionStatus.Failed,
                        Reason = Reason.AuthenticationFailed,
                        ErrorMessage = ex.Message,
                    };
                }
                catch (System.Exception ex)
                {
                    // Anything else thrown by connect, authenticate, send or disconnect is
                    // reported as UnableToConnect.
                    logger.LogError($"SendEmailMessage(): Exception occurred during connection with '{smtpServer.Address}:{smtpServer.Port}': {ex}");
                    result = new EmailSendResult
                    {
                        Status = ExecutionStatus.Failed,
                        Reason = Reason.UnableToConnect,
                        ErrorMessage = ex.Message,
                    };
                }
                finally
                {
                    // The callback is removed on success and on every caught failure, so it is
                    // detached before the client is disposed.
                    client.ServerCertificateValidationCallback -= certificateValidationCallback;
                    logger.LogDebug($"SendEmailMessage(): returned \"{result.Status}\" status for SMTP server: '{smtpServer.Address}:{smtpServer.Port}', SmtpSecurity = {smtpServer.SmtpSecurity}");
                }
            }

            return result;
        }

        /// <summary>
        /// IsBodyHtml chooses HTML or plain text. A blank signature leaves the body as is;
        /// otherwise the HTML-encoded signature is appended after a '-- ' separator. For body "Hi"
        /// and signature "A&amp;B", plain text gives "Hi", two line breaks, "-- ", a line break,
        /// then "A&amp;amp;B". HTML gives "Hi-- ", a line break, then "&lt;br&gt;A&amp;amp;B".
        /// </summary>
        protected TextPart GetBody(EmailModel email, SmtpServerSettings smtpServerSettings)
        {
            TextFormat format = email.IsBodyHtml ? TextFormat.Html : TextFormat.Plain;

            if (string.IsNullOrWhiteSpace(smtpServerSettings.Signature))
            {
                return new TextPart(format) { Text = email.Body };
            }

            StringBuilder builder = new StringBuilder(email.Body);
            string emailSignature = HttpUtility.HtmlEncode(smtpServerSettings.Signature);

            if (email.IsBodyHtml)
            {
                builder.AppendLine("-- ");
                builder.Append("<br>");
                builder.Append(emailSignature);
            }
            else
            {
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine("-- ");
                builder.Append(emailSignature);
            }

            return new TextPart(format) { Text = builder.ToString() };
        }
        /// <summary>
        /// The sender comes from the SMTP settings, not from the model. Each To, Reply-To and Bcc
        /// address gets an empty display name, and a null list is skipped. With null attachments,
        /// the text part alone is the body. Otherwise a multipart/mixed holds the text part first,
        /// then one base64 part per attachment, with MediaType as the part's type and MimeType as
        /// its subtype. An empty attachment list still yields a multipart holding only the text
        /// part.
        /// </summary>
        private MimeMessage GenerateEmailMessage(EmailModel model, SmtpServerSettings smtpServer)
        {
            MimeMessage message = new MimeMessage();

            message.From.Add(new MailboxAddress(smtpServer.SenderName, smtpServer.SenderAddress));

            if (model.SendToAddresses != null)
            {
                foreach (string address in model.SendToAddresses)
                {
                    message.To.Add(new MailboxAddress(string.Empty, address));
                }
            }

            if (model.ReplyToAddresses != null)
            {
                foreach (string replyToAddress in model.ReplyToAddresses)
                {
                    message.ReplyTo.Add(new MailboxAddress(string.Empty, replyToAddress));
                }
            }

            if (model.BccAddresses != null)
            {
                foreach (string bccAddress in model.BccAddresses)
                {
                    message.Bcc.Add(new MailboxAddress(string.Empty, bccAddress));
                }
            }

            message.Subject = model.Subject;
            TextPart body = GetBody(model, smtpServer);

            if (model.Attachments == null)
            {
                message.Body = body;
            }
            else
            {
                Multipart multiPart = new Multipart("mixed");
                multiPart.Add(body);

                if (model.Attachments != null)
                {
                    foreach (EmailAttachment attachment in model.Attachments)
                    {
                        MimePart attachmentPart = new MimePart(attachment.MediaType, attachment.MimeType)
                        {
                            FileName = attachment.Name,
                            ContentTransferEncoding = ContentEncoding.Base64,
                            ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                            Content = new MimeContent(new MemoryStream(attachment.Content), ContentEncoding.Default),
                        };
                        multiPart.Add(attachmentPart);
                    }
                }

                message.Body = multiPart;
            }

            return message;
        }

        /// <summary>
        /// Accepts the server certificate only when the TLS handshake reported no policy errors,
        /// such as a name mismatch or an untrusted chain.
        /// </summary>
        private static bool ValidateServerCertificate(
              object sender,
              X509Certificate? certificate,
              X509Chain? chain,
              SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
