/*
 * Builds the list of optional units installed on a device from property results already collected
 * in a dictionary keyed by property number, plus the media inputs and sub-units handed in at
 * construction. ExtractProperties appends to one shared list in a fixed order: document processor,
 * media inputs and sub-units, network cards, job separator, then the platen and finisher bridge
 * flags. The job separator step searches that list, so it must stay after the media input step.
 * Exceptions are logged and rethrown both in three helpers and in ExtractProperties, so any
 * failure ends the whole extraction.
 */
namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    using Microsoft.Extensions.Logging;
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
    using OBROVIK.Utility.DomainModel.Device;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System;

    public class UnitExtractor: ParallelPropertiesExtractor<List<DeviceOptionUnit>>
    {
        private readonly System.Lazy<ILogger<UnitExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<UnitExtractor>>();
        public ILogger<UnitExtractor> log
        {
            get{ return lazyLogger.Value;}
        }
        
        /// <summary>
        /// Either list may be null; a null Inputs skips all media merging, and a null SubUnits only
        /// skips the category lookup and the second pass in GetMediaInput.
        /// </summary>
        public List<DeviceMediaInput> Inputs { get; set; }

        public List<DeviceOptionUnit> SubUnits { get; set; }

        /// <summary>
        /// These are the keys exposed through PropertiesToExtract, and each one is read back by
        /// number in the methods below.
        /// </summary>
        private readonly HashSet<int> propertiesToExtract = new HashSet<int>()
        {
            5096,
            20301,
            5019,
            10401,
            5043,
            5051
        };
        
        public override HashSet<int> PropertiesToExtract
        {
            get { return propertiesToExtract; }
        }

        public UnitExtractor(IDeviceController controller, string ip, List<DeviceMediaInput> inputs = null, List<DeviceOptionUnit> subUnits = null)
            : base(controller, ip)
        {
            this.Inputs = inputs;
            this.SubUnits = subUnits;
        }

        public override List<DeviceOptionUnit> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            log.LogDebug("Start extract units. Ip={0}", this.ip);

            List<DeviceOptionUnit> units = new List<DeviceOptionUnit>();
            try
            {
                this.GetDocumentProcessor(hashResult, units);
                this.GetMediaInput(units);
                this.AddNetworkOptionalUnit(hashResult, units);
                this.GetMediaOutput(hashResult, units);

                var platenUnit = this.controller.GetStringProperty(hashResult, 5096);
                // The comparison lowercases the value, so "Yes" or "YES" also adds the platen,
                // while null, empty or any other value adds nothing.
                if (platenUnit != null && !string.IsNullOrEmpty(platenUnit) && platenUnit.ToLower().Equals("yes"))
                {
                    DeviceOptionUnit unit = new DeviceOptionUnit()
                    {
                        Name = "Platen",
                        Category = string.Empty
                    };
                    units.Add(unit);
                }

                // This is the same case-insensitive yes-check as for the platen, applied to key
                // 20301.
                var finUnit = this.controller.GetStringProperty(hashResult, 20301);
                if (finUnit != null && !string.IsNullOrEmpty(finUnit) && finUnit.ToLower().Equals("yes"))
                {
                    DeviceOptionUnit unit = new DeviceOptionUnit()
                    {
                        Name = "Finisher Bridge",
                        Category = string.Empty
                    };
                    units.Add(unit);
                }
            }
            catch (Exception e)
            {
                log.LogError("ExtractProperties ip={0}, {1}", this.ip, e);
                throw;
            }

            log.LogDebug("Finished extract units. Ip={0}", this.ip);
            return units;
        }

        private void AddNetworkOptionalUnit(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> result)
        {
            var nicFirmware = this.controller.GetStringProperty(hashResult, 5019);

            if (!string.IsNullOrEmpty(nicFirmware))
            {
                // Matching is by substring, so a firmware string that names both cards adds both
                // units.
                if (nicFirmware.Contains("IB-50"))
                {
                    DeviceOptionUnit unit = new DeviceOptionUnit()
                    {
                        Name = "IB-50",
                        Category = string.Empty
                    };

                    result.Add(unit);
                }

                if (nicFirmware.Contains("IB-51"))
                {
                    DeviceOptionUnit unit = new DeviceOptionUnit()
                    {
                        Name = "IB-51",
                        Category = string.Empty
                    };

                    result.Add(unit);
                }
            }

            // The wireless card is judged from a separate key, independent of the firmware string,
            // and is added even when that string is empty.
            var optionWifi = this.GetWiFiCardCapacity(hashResult);

            if (optionWifi)
            {
                DeviceOptionUnit unit = new DeviceOptionUnit()
                {
                    Name = "IB-35",
                    Category = string.Empty
                };

                result.Add(unit);
            }

            log.LogDebug(
                "AddNetworkOptionalUnit nicFirmware=<{0}>, optionWifi=<{1}>",
                nicFirmware,
                optionWifi);
        }

        /// <summary>
        /// Returns true whenever key 10401 holds a non-error result with any non-null value,
        /// without inspecting the value itself.
        /// </summary>
        private bool GetWiFiCardCapacity(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            RequestResult res;

            // TryGetValue leaves res null when the key is absent, which the check below treats as
            // no card.
            hashResult.TryGetValue(10401, out res);
            if (res != null && !res.isError() && res.getValue() != null)
            {
                return true;
            }

            return false;
        }

        private void GetDocumentProcessor(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> result)
        {
            try
            {
                var exAdf = this.controller.GetStringProperty(hashResult, 5043);
                // Anything other than a case-insensitive "yes", including null, adds no document
                // processor and skips the category lookup.
                if (exAdf == null || !exAdf.ToLower().Equals("yes"))
                {
                    return;
                }

                DeviceOptionUnit adfUnit = new DeviceOptionUnit()
                {
                    Name = "Document Processor",
                    Category = string.Empty
                };
                RequestResult adfCategory;
                hashResult.TryGetValue(5051, out adfCategory);
                if (adfCategory != null)
                {
                    // The category is taken only when the result's error code is 0 and its string
                    // is non-empty; otherwise it stays empty.
                    if (adfCategory.getError().Equals(0) && !string.IsNullOrEmpty(adfCategory.StringValue))
                    {
                        adfUnit.Category = adfCategory.StringValue == null ? string.Empty : adfCategory.StringValue;
                    }
                }

                result.Add(adfUnit);
            }
            catch (Exception e)
            {
                log.LogError("GetDocumentProcessor ip={0}, {1}", this.ip, e);
                throw;
            }
        }

        private void GetMediaInput(List<DeviceOptionUnit> result)
        {
            // Without inputs nothing is added here, not even the sub-units.
            if (this.Inputs == null || this.Inputs.Count == 0)
            {
                return;
            }

            try
            {
                foreach (var input in this.Inputs)
                {
                    DeviceOptionUnit exists = null;
                    if (this.SubUnits != null)
                    {
                        // The first sub-unit with the same name lends its category to the input,
                        // and inputs without a match get an empty category.
                        exists = this.SubUnits.FirstOrDefault(o => o.Name == input.MediaName);
                    }

                    DeviceOptionUnit element = new DeviceOptionUnit()
                    {
                        Name = input.MediaName,
                        Category = exists == null ? string.Empty : exists.Category
                    };
                    result.Add(element);
                }

                if (this.SubUnits == null)
                {
                    return;
                }

                // In this second pass, sub-units that match no input by name are added too. For
                // example, inputs [Cassette 1] with sub-units [Cassette 1/PF, DP/DP] give Cassette
                // 1/PF from the first pass and DP with an empty category here.
                foreach (var unit in this.SubUnits)
                {
                    var exist = this.Inputs.FirstOrDefault(o => o.MediaName == unit.Name);
                    if (exist == null)
                    {
                        // A category equal to the name is cleared by adding a copy with an empty
                        // category, while other sub-units go into the list as the same object that
                        // was passed in.
                        if (unit.Category == unit.Name)
                        {
                            DeviceOptionUnit element = new DeviceOptionUnit()
                            {
                                Name = unit.Name,
                                Category = string.Empty
                            };
                            result.Add(element);
                        }
                        else
                        {
                            result.Add(unit);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.LogError("GetMediaInput ip={0}, {1}", this.ip, e);
                throw;
            }
        }

        private void GetMediaOutput(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> result)
        {
            try
            {
                // This returns early when an earlier step already added a unit whose category
                // contains "JS" or whose name is Job Separator, so no duplicate is added.
                var exists = result.FirstOrDefault(o => o.Category.Contains("JS") || o.Name == "Job Separator");
                if (exists != null)
                {
                    return;
                }

                // A null or empty output vector adds nothing.
                var outputSource = this.controller.GetVectorValue(hashResult, 5450, this.log);
                if (outputSource == null || outputSource.Count == 0)
                {
                    return;
                }

                // Each entry is cast to string, and the first one containing "Job Separator" or
                // "JS" adds a single unit and ends the loop.
                foreach (string output in outputSource)
                {
                    this.log.LogDebug("GetMediaOutput ip={0}, outputMedia={1}", this.ip, outputSource);
                    if (output.Contains("Job Separator") || output.Contains("JS"))
                    {
                        DeviceOptionUnit unit = new DeviceOptionUnit()
                        {
                            Name = "Job Separator",
                            Category = string.Empty
                        };

                        result.Add(unit);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                log.LogError("GetMediaOutput ip={0}, {1}", this.ip, e);
                throw;
            }
        }
    }
}
