/*
 * Checks a discovery operation taken from the request container, decrypts the device passwords in
 * its parameters, turns the target into one IP address and runs discovery through the service.
 * ExecuteRequestedOperation checks the target type, then the target string, then the deserialized
 * parameters, and returns a failed result at the first problem. Only after all checks pass does
 * ExecuteDiscoveryByAddress report progress through the callback, call the service and map its
 * result or exception to an OperationExecutionResult. Most results carry a JSON-serialized
 * DiscoveryJobResult under the "Result" key of AdditionalParams. The service and the cancellation
 * source are created once per controller instance, and every operation that instance runs uses
 * them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.Discovery.Service;
using OBROVIK.Worker.Discovery.Service.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery.Enums;

namespace OBROVIK.Worker.Discovery.Controllers
{
    /// <summary>
    /// Represents a worker devices controller
    /// </summary>
    public class DiscoveryWorkerController<T> : WorkerDependendController<T>
		where T : DiscoveryWorkerController<T>
	{
        /// <summary>
        /// Discovery backend used for every operation this controller runs; it is built in the
        /// constructor rather than passed in.
        /// </summary>
        private readonly IDiscoveryWorkerService service;
        /// <summary>
        /// Its token is passed to every DiscoverByAddress call, so cancelling this one source
        /// affects all discoveries of this instance, and a cancelled source stays cancelled.
        /// </summary>
        private readonly CancellationTokenSource ctSource;
        /// <summary>
        /// Shared encryptor instance that DecryptPasswords uses to turn the stored password fields
        /// into the values the service needs.
        /// </summary>
        private IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryWorkerController{T}"/> class
        /// </summary>
        /// <param name="requestContainer">Container for requests</param>
        /// <param name="logger">Logger for the specific WorkerDependendController</param>
        public DiscoveryWorkerController(IRequestContainer requestContainer, ILogger<T> logger)
        : base(requestContainer, logger)
        {
            // The concrete service is created directly, so the constructor takes only the request
            // container and logger that the base class needs.
            this.service = new DiscoveryWorkerService();
            this.ctSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Executes an operation that has been received from the request container
        /// </summary>
        /// <param name="operationDetails">Operation details</param>
        /// <param name="operationProgressUpdateCallback">Actiin used for operation progress update</param>
        protected override OBROVIK.Worker.Base.Models.OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // The target type is checked first, so a wrong type is rejected before the target
            // string or parameters are looked at.
            if (operationDetails.TargetType != OperationTargetType.IpAdress)
            {
                logger.LogWarning("{0}(): Unexpected target type: {1}", nameof(ExecuteRequestedOperation), operationDetails.TargetType);
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                    OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string>
                        {
                            {
                                "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                    {
                                        JobResult = DiscoveryResultType.Failed,
                                        JobDetails = "Invalid Device Discovery operation target type"
                                    })
                            }
                        }
                    }
                };
            }

            // Only null or empty targets are rejected here; a whitespace or unresolvable string
            // passes and is caught later when EnsureIPAddress returns null.
            if (string.IsNullOrEmpty(operationDetails.Target))
            {
                logger.LogWarning("{0}(): Target address for discovering is empty", nameof(ExecuteRequestedOperation));
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                    OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string>
                        {
                            {
                                "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                    {
                                        JobResult = DiscoveryResultType.Failed,
                                        JobDetails = "Invalid parameters: Target"
                                    })
                            }
                        }
                    }
                };
            }

            logger.LogDebug("{0}(): Started. Operation: [{1}]; Target: {2}", nameof(ExecuteRequestedOperation), operationDetails.OperationType, operationDetails.Target);

            // Only Discover is handled; any other operation type falls to the default
            // branch and is reported as Canceled rather than FailedInternal.
            switch (operationDetails.OperationType)
            {
                case OBROVIK.Utility.DomainModel.Service.OperationType.Discover:
                    // Newtonsoft returns null for a JSON "null" literal, which the next check
                    // handles. Malformed JSON throws here instead, and nothing in this method
                    // catches it, so that exception reaches the caller.
                    DiscoveryDetails discoveryDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<DiscoveryDetails>(operationDetails.Parameters);

                    if (discoveryDetails == null)
                    {
                        logger.LogWarning("{0}(): Failed. Unable to obtain DiscoveryDetails. Target: {1}", nameof(ExecuteRequestedOperation), operationDetails.Target);
                        return new OperationExecutionResult
                        {
                            Status = OperationExecutionStatus.Failed,
                            StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                            OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                            {
                                AdditionalParams = new Dictionary<string, string>
                                {
                                    {
                                        "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "Invalid parameters: DiscoveryDetails"
                                        })
                                    }
                                }
                            }
                        };
                    }

                    // DecryptPasswords reads DeviceConnectionParams without a null check, so this
                    // guard must come first. The JobDetails text is the same as for null details,
                    // so only the log message tells the two cases apart.
                    if (discoveryDetails.DeviceConnectionParams == null)
                    {
                        logger.LogWarning("{0}(): Failed. Device connection parameters are empty. Target: {1}", nameof(ExecuteRequestedOperation), operationDetails.Target);
                        return new OperationExecutionResult
                        {
                            Status = OperationExecutionStatus.Failed,
                            StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                            OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                            {
                                AdditionalParams = new Dictionary<string, string>
                                {
                                    {
                                        "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "Invalid parameters: DiscoveryDetails"
                                        })
                                    }
                                }
                            }
                        };
                    }

                    // Decryption overwrites the password fields of the deserialized object in
                    // place, so the service receives the decrypted values. Any exception from
                    // Decrypt is thrown outside a try block and leaves this method.
                    DecryptPasswords(discoveryDetails);

                    return ExecuteDiscoveryByAddress(operationDetails.Target, discoveryDetails, operationProgressUpdateCallback);
                default:
                    // Logged as a warning because the target and parameters were valid and only
                    // the operation type is unsupported.
                    logger.LogWarning("{0}(): Failed. Unexpected discovery operation type: {1}. Target: {2}", nameof(ExecuteRequestedOperation), operationDetails.OperationType, operationDetails.Target);
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Canceled,
                        OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {
                                    "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "Invalid Device Discovery operation type"
                                        })
                                }
                            }
                        }
                    };
            }
		}

        /// <summary>
        /// Discovers device by the specified IPv4/v6 address/host
        /// </summary>
        /// <param name="address">Address/host</param>
        /// <param name="discoveryDetails">Discovery details</param>
        /// <param name="operationProgressUpdateCallback">Callback for the operation status update</param>
        private OperationExecutionResult ExecuteDiscoveryByAddress(string address, DiscoveryDetails discoveryDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // OperationParsed is reported before address resolution, so the caller sees this stage
            // even when the target then fails to resolve.
            operationProgressUpdateCallback(new OperationProgressDetails()
            {
                Progress = OperationProgressState.OperationParsed
            });

            // Returns the literal address when the target parses as one; otherwise it does a
            // blocking DNS lookup, which can make this step slow.
            IPAddress ipAddress = EnsureIPAddress(address);

            // Null means the target was neither a valid address literal nor a name that resolved
            // to at least one address.
            if (ipAddress == null)
            {
                logger.LogWarning("{0}(): Unable to convert target = '{1}' to IP address", nameof(ExecuteDiscoveryByAddress), address);
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                    OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string>
                        {
                            {
                                "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                    {
                                        JobResult = DiscoveryResultType.Failed,
                                        JobDetails = "Invalid Device Discovery definitions"
                                    })
                            }
                        }
                    }
                };
            }

            // The try covers the service call and the progress reports around it; the failures
            // above were already returned without throwing.
            try
            {
                operationProgressUpdateCallback(new OperationProgressDetails()
                {
                    Progress = OperationProgressState.OperationExecutionStarted
                });

                // Synchronous call that returns only when discovery finishes, is cancelled through
                // the shared token or throws.
                DiscoveryJobResult discoveryJobResult = this.service.DiscoverByAddress(ipAddress, discoveryDetails, this.ctSource.Token);

                // This completion report is sent only when the service returns normally; the SQL
                // and cancellation branches below send it themselves, and the generic exception
                // branch does not.
                operationProgressUpdateCallback(new OperationProgressDetails()
                {
                    Progress = OperationProgressState.OperationTargetOperationCompleted
                });

                if (discoveryJobResult != null)
                {
                    // Any JobResult other than Success becomes Status Failed with StatusInfo
                    // FinishedWithWarnings. The service's own JobDetails are dropped and replaced
                    // with "No devices were found".
                    if (discoveryJobResult.JobResult != DiscoveryResultType.Success)
                    {
                        return new OperationExecutionResult()
                        {
                            Status = OperationExecutionStatus.Failed,
                            StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FinishedWithWarnings,
                            OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                            {
                                AdditionalParams = new Dictionary<string, string>
                                {
                                    {
                                        "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                            {
                                                JobResult = DiscoveryResultType.Failed,
                                                JobDetails = "No devices were found"
                                            })
                                    }
                                }
                            }
                        };
                    }

                    // On success the service's DiscoveryJobResult is serialized unchanged, so any
                    // details it holds reach the caller.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Succeed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Finished,
                        OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {
                                    "Result", Newtonsoft.Json.JsonConvert.SerializeObject(discoveryJobResult)
                                }
                            }
                        }
                    };
                }
                else
                {
                    // A null result uses the same "No devices were found" text as a non-success
                    // result but is marked FailedInternal instead of FinishedWithWarnings.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                        OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {
                                    "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "No devices were found"
                                        })
                                }
                            }
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // SqlException is tested before cancellation, so a database error is reported as
                // "Database failed" even if the token was also cancelled.
                if (ex is System.Data.SqlClient.SqlException)
                {
                    // Logged at error level with the full exception, unlike the cancellation
                    // branch, which logs only at debug level.
                    logger.LogError("ExecuteDiscoveryByAddress: Database Failed: {0}", ex);

                    operationProgressUpdateCallback(new OperationProgressDetails()
                    {
                        Progress = OperationProgressState.OperationTargetOperationCompleted
                    });

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                        OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {
                                    "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "Database failed"
                                        })
                                }
                            }
                        }
                    };
                }
                else if (ex is OperationCanceledException)
                {
                    // Also matches subclasses such as TaskCanceledException. Cancellation is
                    // logged only at debug level, but the result is still FailedInternal rather
                    // than Canceled.
                    logger.LogDebug("ExecuteDiscoveryByAddress: Operation Canceled");

                    operationProgressUpdateCallback(new OperationProgressDetails()
                    {
                        Progress = OperationProgressState.OperationTargetOperationCompleted
                    });

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal,
                        OperationOutputResult = new OBROVIK.Utility.DomainModel.TaskManager.OperationDetailedJSONResult
                        {
                            AdditionalParams = new Dictionary<string, string>
                            {
                                {
                                    "Result", Newtonsoft.Json.JsonConvert.SerializeObject(new DiscoveryJobResult()
                                        {
                                            JobResult = DiscoveryResultType.Failed,
                                            JobDetails = "Operation was canceled"
                                        })
                                }
                            }
                        }
                    };
                }
                else
                {
                    // For any other exception the result has no OperationOutputResult, so no
                    // "Result" entry is returned, and no completion progress is reported.
                    logger.LogError("ExecuteDiscoveryByAddress: Failed. Exception caught: {0}", ex);

                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        StatusInfo = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.FailedInternal
                    };
                }
            }
        }

        /// <summary>
        /// Returns <see cref="IPAddress"/> corresponding to <paramref name="address"/> (it may be destination host or ip) or null if it is not possible
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private static IPAddress EnsureIPAddress(string address)
        {
            // TryParse sets this back to null on failure, so a name that resolves to no addresses
            // falls through to return null at the end.
            IPAddress ipAddress = null;
            // A literal IPv4 or IPv6 address is used as is, with no DNS query.
            if (!IPAddress.TryParse(address, out ipAddress))
            {
                try
                {
                    // Blocking on .Result wraps lookup errors in an AggregateException, which the
                    // catch below turns into null. Only the first address is used, in the order
                    // the resolver returns them, so a name with several records gives whichever
                    // comes first, IPv4 or IPv6. For example, if a host resolves to one IPv6 and
                    // one IPv4 address and the resolver lists the IPv6 one first, discovery runs
                    // against the IPv6 address.
                    IPAddress[] resolvedIpAddresses = Dns.GetHostAddressesAsync(address).Result;
                    if (resolvedIpAddresses.Length > 0)
                        return resolvedIpAddresses[0];
                }
                catch (Exception)
                {
                    // Any resolution error, such as an unknown host or an invalid name, gives the
                    // same null as a failed parse, so the caller reports one generic failure for
                    // both.
                    return null;
                }
            }
            // Either the parsed literal or null, because a successful lookup has already returned
            // inside the try.
            return ipAddress;
        }

        /// <summary>
        /// Replaces the login, SNMPv3 and command-center password fields with their decrypted
        /// values, each in the same object it was read from. The caller must make sure
        /// DeviceConnectionParams is not null. Exceptions from Decrypt are not caught here. How
        /// empty or null fields are handled depends on the encryptor.
        /// </summary>
        private void DecryptPasswords(DiscoveryDetails discoveryDetails)
        {
            discoveryDetails.DeviceConnectionParams.LoginPassword = this.encryptor.Decrypt(discoveryDetails.DeviceConnectionParams.LoginPassword);
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = this.encryptor.Decrypt(discoveryDetails.DeviceConnectionParams.SnmpV3Password);
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = this.encryptor.Decrypt(discoveryDetails.DeviceConnectionParams.CommandCenterPassword);
        }
	}
}
