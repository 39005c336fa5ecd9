/*
 * Stores device data collected by workers and derives alert and toner-prediction state from it.
 * Most public methods pass a device id and payload straight to one of several data-access objects,
 * each resolved from the IoC container the first time it is used. MergeAndUpdateDeviceAlerts reads
 * the stored current alerts and, for black-box statuses, adds a synthetic alert. It then hands the
 * alert store a merge result that lists which alerts to complete and which to add.
 * AddTonerPeriodicDays loads toner and counter history and looks up the prediction service through
 * the registry. It then fills each present colour's prediction fields on the passed Toners object
 * in place. Calls made through .Result block, so every method here runs synchronously.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceRegistration;
using OBROVIK.Analytics.TonerPrediction;
using OBROVIK.Analytics.TonerPrediction.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Device.Filters.ExtenstionService;
using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.CertificateManagement;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction;
using OBROVIK.Utility.DomainModel.TonerReplacementPrediction.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Worker.Device.Services
{
    public class DeviceWorkerService : WorkerServiceExtension, IDeviceWorkerService
    {
        #region Members
        /// <summary>
        /// The Lazy wrapper is obtained when the service is constructed, but the logger itself is
        /// only created when the log property is first read.
        /// </summary>
        private readonly Lazy<ILogger<DeviceWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceWorkerService>>();
        /// <summary>
        /// The factory runs on the first .Value access, so a registration that cannot be resolved
        /// only shows up at the first call that needs that data-access object. It does not show up
        /// at construction.
        /// </summary>
        private Lazy<IDeviceWorkerDataAccess> workerDataAccess =
            new Lazy<IDeviceWorkerDataAccess>(() => IoC.Instance().Get<IDeviceWorkerDataAccess>());

        private Lazy<IDeviceAlertDataAccess> alertDataAccess =
            new Lazy<IDeviceAlertDataAccess>(() => IoC.Instance().Get<IDeviceAlertDataAccess>());

        private Lazy<IDeviceDataAccess> deviceDataAccess =
            new Lazy<IDeviceDataAccess>(() => IoC.Instance().Get<IDeviceDataAccess>());

        private Lazy<ICertificateDataAccess> certificateDataAccess =
            new Lazy<ICertificateDataAccess>(() => IoC.Instance().Get<ICertificateDataAccess>());

        private readonly Lazy<IRegistryClient> lazyRegistryClient = IoC.Instance().GetLazy<IRegistryClient>();

        /// <summary>
        /// Turns a nullable int into a ushort toner level, with null and negative values both
        /// becoming 0. For example, 75 gives 75, while -1 and null both give 0.
        /// </summary>
        private Func<int?, ushort> GetUshortValue = val => ((val.HasValue) && (val >= 0) ? (ushort)val.Value : (ushort)0);
        /// <summary>
        /// Does the same for counters: a nullable long becomes a uint, and null or negative values
        /// become 0.
        /// </summary>
        private Func<long?, uint> GetUintValue = val => ((val.HasValue) && (val >= 0) ? (uint)val.Value : (uint)0);

        public ILogger<DeviceWorkerService> log
        {
            get
            {
                return lazyLogger.Value;
            }
        }

        private IRegistryClient registryClient => lazyRegistryClient.Value;

        #endregion

        #region Public Methods
        public bool UpdateDeviceLocation(string deviceId, string location)
        {
            return workerDataAccess.Value.UpdateDeviceLocation(deviceId, location);
        }

        public Utility.DomainModel.Device.Toners GetLastDeviceToners(string deviceId)
        {
            return deviceDataAccess.Value.GetLastDeviceToners(deviceId);
        }

        public bool UpdateDeviceToners(string deviceId, Utility.DomainModel.Device.Toners toners)
        {
            return workerDataAccess.Value.UpdateDeviceToners(deviceId, toners);
        }

        public bool UpdateGeneralDeviceProperties(string deviceId, Utility.DomainModel.Device.GeneralDeviceExtractionProperties properties)
        {
            return workerDataAccess.Value.UpdateGeneralDeviceProperties(deviceId, properties);
        }

        public bool UpdateDeviceCounters(string deviceId, Utility.DomainModel.Device.DeviceCounters counters)
        {
            return workerDataAccess.Value.InsertOrUpdateAddedTimeDeviceCounters(deviceId, counters);
        }

        public bool UpdateDeviceCertificates(string deviceId, IEnumerable<Utility.DomainModel.Device.Certificates.DeviceCertificate> certificates)
        {
            return workerDataAccess.Value.UpdateDeviceCertificates(deviceId, certificates);
        }

        public void UpdateProtocolsConstraints(string deviceId, AvailableProtocolsConstraints constraints)
        {
            // Unlike the other update methods, this reports no success flag to the caller.
            certificateDataAccess.Value.InsertOrUpdateProtocolConstraints(deviceId, constraints);
        }

        public bool MergeAndUpdateDeviceAlerts(string deviceId, Utility.DomainModel.Device.Alerts.DeviceAlertsInfo newAlerts,
            Utility.DomainModel.Device.Enums.DeviceStatus deviceStatus)
        {
            // Both out lists go into one throwaway variable, because this overload only returns
            // the store's bool result.
            List<Utility.DomainModel.Device.Alerts.DeviceAlert> _;
            return MergeAndUpdateDeviceAlerts(
                deviceId, newAlerts, deviceStatus, out _, out _);
        }

        public bool MergeAndUpdateDeviceAlerts(string deviceId,
            Utility.DomainModel.Device.Alerts.DeviceAlertsInfo newAlertsInfo,
            Utility.DomainModel.Device.Enums.DeviceStatus deviceStatus,
            out List<Utility.DomainModel.Device.Alerts.DeviceAlert> newActiveAlerts,
            out List<Utility.DomainModel.Device.Alerts.DeviceAlert> oldActiveAlerts)
        {
            // The stored current alerts are read before anything else. They serve both as the
            // old-active output and as the comparison base for the merge.
            var oldFullAlerts = alertDataAccess.Value.GetFullCurrentDeviceAlerts(deviceId);
            // If newAlertsInfo is null, newAlerts is null too. Any branch below that uses it would
            // then throw, except BlackBoxMode, which replaces it.
            var newAlerts = newAlertsInfo?.Alerts;

            // For both black-box statuses, a synthetic CodeNA alert with an empty description is
            // added to the active and merge lists.
            if (deviceStatus == Utility.DomainModel.Device.Enums.DeviceStatus.Blackbox
                || deviceStatus == Utility.DomainModel.Device.Enums.DeviceStatus.BlackBoxMode)
            {
                var blackBoxAlert = new Utility.DomainModel.Device.Alerts.DeviceAlert
                {
                    Code = Utility.DomainModel.Device.Alerts.Enum.AlertCode.CodeNA,
                    Description = ""
                };

                // In BlackBoxMode the incoming alerts are ignored. The stored alerts, minus any
                // earlier BlackBoxWithoutUserDocs alert, become the new list. Page count comes
                // from the latest stored total, and SysUpTime is reset to 0.
                if (deviceStatus == Utility.DomainModel.Device.Enums.DeviceStatus.BlackBoxMode)
                {
                    blackBoxAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum
                        .DecodedAlert.BlackBoxUserDocs;
                    blackBoxAlert.TotalPageCount = workerDataAccess.Value.GetDeviceLatestTotalPageCount(deviceId);
                    blackBoxAlert.SysUpTime = 0;

                    newActiveAlerts =
                        new List<Utility.DomainModel.Device.Alerts.DeviceAlert>
                            (oldFullAlerts.Where(x =>
                                x.DecodedCode != Utility.DomainModel.Device.Alerts.Enum.DecodedAlert.BlackBoxWithoutUserDocs));
                    // This is a separate copy, so the two Add calls below put the synthetic alert
                    // once into each list instead of twice into one.
                    newAlerts = new List<Utility.DomainModel.Device.Alerts.DeviceAlert>(newActiveAlerts);
                }
                else
                {
                    blackBoxAlert.DecodedCode = Utility.DomainModel.Device.Alerts.Enum
                        .DecodedAlert.BlackBoxWithoutUserDocs;
                    // In plain Blackbox mode, page count and uptime come from the incoming info,
                    // so newAlertsInfo must not be null here.
                    blackBoxAlert.TotalPageCount = newAlertsInfo.TotalPageCount;
                    blackBoxAlert.SysUpTime = newAlertsInfo.SysUpTime;
                    newActiveAlerts = new List<Utility.DomainModel.Device.Alerts.DeviceAlert>(newAlerts);
                }

                newActiveAlerts.Add(blackBoxAlert);
                // In the Blackbox branch, newAlerts is still the collection inside newAlertsInfo,
                // so this Add also changes the caller's object.
                newAlerts.Add(blackBoxAlert);
            }
            else
            {
                // Only the active-alerts output is deduplicated by DeviceAlert equality. The merge
                // below still receives newAlerts as given.
                newActiveAlerts = new List<Utility.DomainModel.Device.Alerts.DeviceAlert>(newAlerts.Distinct());
            }

            // The list is a copy, but its items are the same objects. MergeAlerts then sets
            // IsCompleted on the ones that dropped out, so those entries read as completed after
            // return.
            oldActiveAlerts = new List<Utility.DomainModel.Device.Alerts.DeviceAlert>(oldFullAlerts);

            // With no new alerts, every stored alert is marked completed and no merge runs. True
            // is returned whatever the store did.
            if (!newAlerts.Any())
            {
                alertDataAccess.Value.SetAllCompletedDeviceAlerts(deviceId);
                return true;
            }

            var mergeAlertResult = MergeAlerts(newAlerts, oldFullAlerts);
            return alertDataAccess.Value.MergeAlerts(deviceId, mergeAlertResult);
        }

        public bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications)
        {
            return workerDataAccess.Value.UpdateHyPASApplications(deviceId, applications);
        }

        public bool UpdateOptionalFunctions(string deviceId, IEnumerable<Utility.DomainModel.Device.OptionalsFunctions.OptionalFunction> optionalFunctions)
        {
            return workerDataAccess.Value.UpdateOptionalFunctions(deviceId, optionalFunctions);
        }

        public Utility.DomainModel.Device.DeviceCounters GetDeviceCounters(string deviceId)
        {
            return deviceDataAccess.Value.GetDeviceCounters(deviceId);
        }

        public Utility.DomainModel.Device.GeneralDeviceExtractionProperties GetGeneralDeviceProperties(string deviceId)
        {
            return Utility.DomainModel.Device.DevicePropertiesConverter.Convert(deviceDataAccess.Value.GetDeviceProperties(deviceId));
        }

        /// <summary>
        /// The tags and connection parameters are updated independently: a failed tag update does
        /// not stop the connection update, and either failure gives Error. If both are null,
        /// nothing is written and Successful is returned.
        /// </summary>
        public OperationExecutionResult UpdateDeviceProperties(string deviceId,
            Utility.DomainModel.Device.SetDevicePropertiesRequest properties)
        {
            var status = OperationExecutionStatus.Successful;
            if (properties.Tags != null &&
                !(deviceDataAccess.Value.UpdateDeviceTags(deviceId, properties.Tags.Tags)))
            {
                status = OperationExecutionStatus.Error;
            }
            if (properties.ConnectionParams != null &&
                !(deviceDataAccess.Value.UpdateDeviceConnectionParams(deviceId, properties.ConnectionParams)))
            {
                status = OperationExecutionStatus.Error;
            }

            return new OperationExecutionResult { Status = status };
        }

        /// <summary>
        /// Reads device property 6700 and maps its text to an authentication mode by substring.
        /// "Local" is tested first, so text containing both words maps to Local. Text containing
        /// neither is stored as None.
        /// </summary>
        public bool UpdateDeviceAuthenticationMode(string deviceId, IDeviceController controller)
        {
            try
            {
                var result = controller.GetProperty(6700) as RequestResult;
                // A missing or failed read returns false and leaves the stored mode unchanged.
                if (result == null || result.isError())
                    return false;

                var authMode = Utility.DomainModel.Device.Enums.AuthenticateMode.None;
                if (result.StringValue.Contains("Local"))
                    authMode = Utility.DomainModel.Device.Enums.AuthenticateMode.Local;
                else if (result.StringValue.Contains("Network"))
                    authMode = Utility.DomainModel.Device.Enums.AuthenticateMode.Network;

                return deviceDataAccess.Value.UpdateDeviceAuthenticationMode(deviceId, authMode);
            }
            catch (Exception exception)
            {
                log.LogError($"Exception caught during authentication mode updating: {exception}");
                return false;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Gives the whole days from now until the date, truncated and floored at 0. A date 2.9
        /// days ahead gives 2, a past date gives 0, and null stays null.
        /// </summary>
        private int? GetPredictionDays(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return null;
            var timeSpan = dateTime.Value - DateTime.UtcNow;
            return Math.Max(0, (int)timeSpan.TotalDays);
        }

        /// <summary>
        /// Blocks on the HTTP call via Result. A null output is only logged and then returned, and
        /// the caller then leaves that colour's fields untouched.
        /// </summary>
        private PredictionOutput GetPrediction(List<Utility.DomainModel.Device.Toners> tonersHistry, List<Utility.DomainModel.Device.DeviceCounters> countersHistry, TonerColor color, string tonerPredictionServiceRoute)
        {
            // One request is built per colour. It contains that colour's level series paired with
            // the nearest counter values.
            var input = new FullInput
            {
                DeviceHistory = GetFullMetrics(tonersHistry, countersHistry, color)
            };

            var predictionOutput = PostHelper.PostRequestWithStringResponse<FullInput, PredictionOutput>(
                        tonerPredictionServiceRoute, input).Result;

            if (predictionOutput == null)
            {
                log.LogDebug("AddTonerPeriodicDays output is null toner count {0}, countersHistryCount {1}", tonersHistry.Count, countersHistry.Count);
            }
            else
            {
                var result = predictionOutput.DateOfEmpty; // only for log to ease debugging
                // The status is compared case-insensitively against "Failure". A failure is only
                // logged, and the output is still returned, so the caller copies its fields
                // anyway.
                if ((predictionOutput.Result != null) && (predictionOutput.Result.ToUpper() == "Failure".ToUpper()))
                {
                    log.LogDebug("AddTonerPeriodicDays DateOfEmpty {0}, DateOfLow {1}, PagesToEmpty {2}, LastTonerReplacementDate {3}, Message={4}",
                        predictionOutput.DateOfEmpty,
                        predictionOutput.DateOfLow,
                        predictionOutput.PagesToEmpty,
                        predictionOutput.LastTonerReplacementDate,
                        predictionOutput.Message);
                }
            }
            return predictionOutput;
        }

        /// <summary>
        /// Changes toners in place and returns nothing. If toners is null or either history is
        /// empty, it returns early and makes no service calls.
        /// </summary>
        public void AddTonerPeriodicDays(string deviceId, Utility.DomainModel.Device.Toners toners)
        {
            if (toners == null)
                return;

            var tonersHistry = deviceDataAccess.Value.GetTonerHistory(deviceId, Utility.DomainModel.Device.Enums.DataRange.Month);

            if ((tonersHistry == null) || (!tonersHistry.Any()))
                return;

            var countersHistry = deviceDataAccess.Value.GetDeviceCountersTotalHistory(deviceId);

            if ((countersHistry == null) || (!countersHistry.Any()))
                return;

            // The service endpoint is resolved once per call, and the route is shared by all four
            // colours.
            var service = registryClient.GetService(Utility.DomainModel.Service.ServiceName.TonerReplacementPrediction).Result;
            var tonerPredictionServiceRoute =
                TonerReplacementPredictionRoutes.ViewRouteHelper(service.ServiceEndpoint.ToString(), "full/predict", null);

            // Only colours with a known, non-negative level get a prediction. Each such colour
            // costs one blocking HTTP request.
            if ((toners.Black != null) && (toners.Black >= 0))
            {
                var blackPredictionOutput = GetPrediction(tonersHistry, countersHistry, TonerColor.Black, tonerPredictionServiceRoute);
                if (blackPredictionOutput != null)
                {
                    // A null output skips this block, so earlier prediction values on toners for
                    // this colour are kept.
                    toners.BlackExchangePredictedDate = blackPredictionOutput.DateOfEmpty;
                    toners.BlackExchangePredictedDay = GetPredictionDays(blackPredictionOutput.DateOfEmpty);
                    toners.BlackDateOfLow = blackPredictionOutput.DateOfLow;
                    toners.BlackPagesToEmpty = blackPredictionOutput.PagesToEmpty;
                    toners.BlackTonerLastChange = blackPredictionOutput.LastTonerReplacementDate;
                }
            }

            if ((toners.Magenta != null) && (toners.Magenta >= 0))
            {
                var magentaPredictionOutput = GetPrediction(tonersHistry, countersHistry, TonerColor.Magenta, tonerPredictionServiceRoute);
                if (magentaPredictionOutput != null)
                {
                    toners.MagentaExchangePredictedDate = magentaPredictionOutput.DateOfEmpty;
                    toners.MagentaExchangePredictedDay = GetPredictionDays(magentaPredictionOutput.DateOfEmpty);
                    toners.MagentaDateOfLow = magentaPredictionOutput.DateOfLow;
                    toners.MagentaPagesToEmpty = magentaPredictionOutput.PagesToEmpty;
                    toners.MagentaTonerLastChange = magentaPredictionOutput.LastTonerReplacementDate;
                }
            }

            if ((toners.Cyan != null) && (toners.Cyan >= 0))
            {
                var cyanPredictionOutput = GetPrediction(tonersHistry, countersHistry, TonerColor.Cyan, tonerPredictionServiceRoute);
                if (cyanPredictionOutput != null)
                {
                    toners.CyanExchangePredictedDate = cyanPredictionOutput.DateOfEmpty;
                    toners.CyanExchangePredictedDay = GetPredictionDays(cyanPredictionOutput.DateOfEmpty);
                    toners.CyanDateOfLow = cyanPredictionOutput.DateOfLow;
                    toners.CyanPagesToEmpty = cyanPredictionOutput.PagesToEmpty;
                    toners.CyanTonerLastChange = cyanPredictionOutput.LastTonerReplacementDate;
                }
            }

            if ((toners.Yellow != null) && (toners.Yellow >= 0))
            {
                var yellowPredictionOutput = GetPrediction(tonersHistry, countersHistry, TonerColor.Yellow, tonerPredictionServiceRoute);
                if (yellowPredictionOutput != null)
                {
                    toners.YellowExchangePredictedDate = yellowPredictionOutput.DateOfEmpty;
                    toners.YellowExchangePredictedDay = GetPredictionDays(yellowPredictionOutput.DateOfEmpty);
                    toners.YellowDateOfLow = yellowPredictionOutput.DateOfLow;
                    toners.YellowPagesToEmpty = yellowPredictionOutput.PagesToEmpty;
                    toners.YellowTonerLastChange = yellowPredictionOutput.LastTonerReplacementDate;
                }
            }
        }

        /// <summary>
        /// Builds one metrics step per toner history entry. Each step pairs that entry's level for
        /// the chosen colour with the counter snapshot nearest in time.
        /// </summary>
        private List<FullMetrics> GetFullMetrics(List<Utility.DomainModel.Device.Toners> tonersHistry, List<Utility.DomainModel.Device.DeviceCounters> countersHistry, TonerColor color)
        {
            var result = new List<FullMetrics>();

            foreach (var toners in tonersHistry)
            {
                var step = new FullMetrics()
                {
                    Timestamp = toners.Added
                };

                // A colour not listed here leaves TonerLevel at its default.
                switch (color)
                {
                    case TonerColor.Black:
                        step.TonerLevel = GetUshortValue(toners.Black);
                        break;
                    case TonerColor.Magenta:
                        step.TonerLevel = GetUshortValue(toners.Magenta);
                        break;
                    case TonerColor.Cyan:
                        step.TonerLevel = GetUshortValue(toners.Cyan);
                        break;
                    case TonerColor.Yellow:
                        step.TonerLevel = GetUshortValue(toners.Yellow);
                        break;
                }

                // Picks the counter with the smallest absolute time difference. For a toner
                // reading at 10:00 with counters at 09:00 and 10:30, the 10:30 one wins (30
                // minutes against 60). First() needs a non-empty list, which AddTonerPeriodicDays
                // checks beforehand.
                var minCounter = countersHistry.OrderBy(x => Math.Abs((x.Added - toners.Added).Ticks)).First();

                if (minCounter != null)
                {
                    // Black uses the total counter, and every other colour uses the full-colour
                    // copier counter.
                    step.DeviceCounter = GetUintValue(
                        (color == TonerColor.Black) ? minCounter.TotalTotal : minCounter.CopierFullColor
                        );
                }

                result.Add(step);
            }

            return result;
        }

        /// <summary>
        /// Returns only the date part of the calculator's result. Any exception is logged as a
        /// warning and becomes null.
        /// </summary>
        private DateTime? CalculatePredToner(
            IPredictTonerReplacement predCalculator, 
            IEnumerable<Tuple<DateTime, ushort>> tonerBlackHistory, 
            IEnumerable<Tuple<DateTime, uint>> counterBlackHistory)
        {
            try
            {
                var predictedDateTimeData = predCalculator.Calculate(tonerBlackHistory, counterBlackHistory);
                return predictedDateTimeData?.Item1;
            }
            catch (Exception e)
            {
                log.LogWarning("CalculatePredToner error: {0}", e);
                return null;
            }
        }

        /// <summary>
        /// Unlike GetFullMetrics, this passes the whole counter series unpaired, using the black
        /// level and TotalTotal counter with their own timestamps.
        /// </summary>
        private DateTime? CalculatePredForBlackToner(IPredictTonerReplacement predCalculator, List<Utility.DomainModel.Device.Toners> tonersHistry, List<Utility.DomainModel.Device.DeviceCounters> countersHistry)
        {
            var tonerBlackHistory = tonersHistry.Select(o => new Tuple<DateTime, ushort>(o.Added, GetUshortValue(o.Black)));
            var counterHistory = countersHistry.Select(o => new Tuple<DateTime, uint>(o.Added, GetUintValue(o.TotalTotal)));
            return CalculatePredToner(predCalculator, tonerBlackHistory, counterHistory);
        }

        /// <summary>
        /// Works out which stored alerts to complete and which new alerts to add, using DeviceAlert
        /// equality. With old {A,B} and new {B,C}, A is marked completed, C is added with
        /// ReceiveTime set to now, and B is left as is, so its stored receive time stays.
        /// </summary>
        private Utility.DomainModel.Device.Alerts.MergeAlertResult MergeAlerts(
            IEnumerable<Utility.DomainModel.Device.Alerts.DeviceAlert> newAlerts,
            IEnumerable<Utility.DomainModel.Device.Alerts.DeviceAlert> oldCurrentAlerts)
        {
            var result = new Utility.DomainModel.Device.Alerts.MergeAlertResult();

            // Except also removes duplicates among the old alerts. The completed flag is set on
            // the original objects, not on copies.
            result.FromCurrentToCompletedAlerts =
                oldCurrentAlerts
                    .Except(newAlerts)
                    .Select(a =>
                    {
                        a.IsCompleted = true;
                        return a;
                    })
                    .ToList();

            var resultNew = new List<Utility.DomainModel.Device.Alerts.DeviceAlert>();
            // New alerts are compared only with old ones. If C appears twice in the new list, both
            // copies are added.
            foreach (var newAlert in newAlerts)
            {
                var existingAlert = oldCurrentAlerts.FirstOrDefault(ca => ca.Equals(newAlert));
                if (existingAlert == null)
                {
                    newAlert.ReceiveTime = DateTime.UtcNow;
                    resultNew.Add(newAlert);
                }
            }
            result.NewCurrentAlerts = resultNew;
            return result;
        }

        public Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus(string deviceId)
        {
            // Asks for the statuses of a one-element id list and returns the value of the first
            // entry.
            return deviceDataAccess.Value.GetDeviceStatuses(new List<string> { deviceId }).FirstOrDefault().Value;
        }
        #endregion
    }
}
