/*
 * Converts a toner level vector and an optional toner name vector, taken from a result dictionary
 * keyed by property number, into a Toners object. The extractor declares the two keys it needs
 * through PropertiesToExtract, and ExtractProperties picks each field by its position in those
 * vectors. Which positions are read depends on the colour flag given at construction and, for
 * colour devices, on how many level entries came back.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class TonersExtractor : ParallelPropertiesExtractor<Toners>
    {
        /// <summary>
        /// This set is shared by all instances: key 5550 supplies the levels and key 5552 the
        /// names, and both are read back in ExtractProperties.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int>
        {
            5550,
            5552
        };

        private readonly Lazy<ILogger<TonersExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<TonersExtractor>>();

        /// <summary>
        /// These are positions within the level and name vectors. The BW_ indexes serve
        /// black-and-white layouts and the COLOR_ ones colour layouts, while CURRENT_LEVEL_INDEX
        /// picks the current level inside an array-shaped level entry.
        /// </summary>
        private const int BW_BLACK_INDEX = 0;
        private const int BW_WASTE_INDEX = 1;
        private const int COLOR_CYAN_INDEX = 0;
        private const int COLOR_MAGENTA_INDEX = 1;
        private const int COLOR_YELLOW_INDEX = 2;
        private const int COLOR_BLACK_INDEX = 3;
        private const int COLOR_WASTE_INDEX = 4;
        private const int CURRENT_LEVEL_INDEX = 0;

        /// <summary>
        /// This stays false when the constructor gets null, so an unknown colour flag takes the
        /// black-and-white path.
        /// </summary>
        private bool _isColor { get; set; }

        private ILogger<TonersExtractor> logger
        {
            get { return lazyLogger.Value; }
        }

        public override HashSet<int> PropertiesToExtract
        {
            get { return propertiesToExtract; }
        }

        public TonersExtractor(IDeviceController controller, string ip, bool? isColor)
            : base(controller, ip)
        {
            if (isColor != null)
            {
                _isColor = isColor.Value;
            }
        }

        public override Toners ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            var tonerLevels = controller.GetVectorValue(result, 5550, logger);
            var tonerNames = controller.GetVectorValue(result, 5552, logger);

            // Missing levels return null even if names were read, while missing names only leave
            // the name fields unset.
            if (tonerLevels == null)
            {
                return null;
            }

            logger.LogDebug(String.Format("ExtractProperties: tonersResult = {0}, tonersNameResult = {1}", Newtonsoft.Json.JsonConvert.SerializeObject(tonerLevels), Newtonsoft.Json.JsonConvert.SerializeObject(tonerNames)));

            Toners toners = new Toners();

            if (_isColor == false)
            {
                // Here each level entry must be an int?[] whose element 0 is the current level,
                // and only black is taken, whatever the vector's length.
                toners.Black = ((int?[])tonerLevels[BW_BLACK_INDEX])[CURRENT_LEVEL_INDEX];

                if (tonerNames != null)
                {
                    toners.BlackTonerName = (string)tonerNames[BW_BLACK_INDEX];
                }

                return toners;
            }
            else
            {
                // In the colour layout, cyan, magenta, yellow and black sit at 0 to 3 and waste at
                // 4 if present. For example, five entries fill Waste from index 4, while four
                // entries leave Waste unset.
                if (tonerLevels.Count >= 4)
                {
                    // Only the first entry's type is tested, so all entries are expected to share
                    // it: either an int?[] wrapping the level, or the level itself as an int?.
                    if (tonerLevels[COLOR_CYAN_INDEX] is int?[])
                    {
                        toners.Cyan = ((int?[])tonerLevels[COLOR_CYAN_INDEX])[CURRENT_LEVEL_INDEX];
                        toners.Magenta = ((int?[])tonerLevels[COLOR_MAGENTA_INDEX])[CURRENT_LEVEL_INDEX];
                        toners.Yellow = ((int?[])tonerLevels[COLOR_YELLOW_INDEX])[CURRENT_LEVEL_INDEX];
                        toners.Black = ((int?[])tonerLevels[COLOR_BLACK_INDEX])[CURRENT_LEVEL_INDEX];

                        if (tonerLevels.Count > 4)
                        {
                            toners.Waste = ((int?[])tonerLevels[COLOR_WASTE_INDEX])[CURRENT_LEVEL_INDEX];
                        }
                    }
                    else
                    {
                        toners.Cyan = (int?)tonerLevels[COLOR_CYAN_INDEX];
                        toners.Magenta = (int?)tonerLevels[COLOR_MAGENTA_INDEX];
                        toners.Yellow = (int?)tonerLevels[COLOR_YELLOW_INDEX];
                        toners.Black = (int?)tonerLevels[COLOR_BLACK_INDEX];

                        if (tonerLevels.Count > 4)
                        {
                            toners.Waste = (int?)tonerLevels[COLOR_WASTE_INDEX];
                        }
                    }

                    // Names are taken from the same positions as the levels, so a non-null name
                    // vector needs at least four entries on this path, and the waste name is read
                    // only when there are more than four.
                    if (tonerNames != null)
                    {
                        toners.CyanTonerName = (string)tonerNames[COLOR_CYAN_INDEX];
                        toners.MagentaTonerName = (string)tonerNames[COLOR_MAGENTA_INDEX];
                        toners.YellowTonerName = (string)tonerNames[COLOR_YELLOW_INDEX];
                        toners.BlackTonerName = (string)tonerNames[COLOR_BLACK_INDEX];

                        if (tonerNames.Count > 4)
                        {
                            toners.WasteTonerName = (string)tonerNames[COLOR_WASTE_INDEX];
                        }
                    }
                }
                else if (tonerLevels.Count == 2)
                {
                    toners.Black = ((int?[])tonerLevels[BW_BLACK_INDEX])[CURRENT_LEVEL_INDEX];
                    toners.Waste = ((int?[])tonerLevels[BW_WASTE_INDEX])[CURRENT_LEVEL_INDEX];

                    if (tonerNames != null)
                    {
                        toners.BlackTonerName = (string)tonerNames[BW_BLACK_INDEX];
                        toners.WasteTonerName = (string)tonerNames[BW_WASTE_INDEX];
                    }
                }
                else
                {
                    // Any other count below four, such as one or three, yields only black from
                    // index 0.
                    toners.Black = ((int?[])tonerLevels[BW_BLACK_INDEX])[CURRENT_LEVEL_INDEX];

                    if (tonerNames != null)
                    {
                        toners.BlackTonerName = (string)tonerNames[BW_BLACK_INDEX];
                    }
                }

                return toners;
            }
        }
    }
}
