/*
 * Checks that paper-confirmation values read from a file agree with those sent by the device. The
 * class derives from List<InputPaperConfirmation>, but Compare is static and uses only its
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class InputPaperConfirmationComparison : List<InputPaperConfirmation>
    {
        public static bool Compare(IList dv, IList pv)
        {
            bool result = true;

            List<InputPaperConfirmation> dvList = new List<InputPaperConfirmation>(); // data is from device send
            List<InputPaperConfirmation> pvList = new List<InputPaperConfirmation>(); // data is from file

            // Every element of both lists is cast, so an element of any other type throws
            // InvalidCastException.
            foreach (var dataFromDevice in dv)
            {
                dvList.Add((InputPaperConfirmation)dataFromDevice);
            }

            foreach (var dataFromFile in pv)
            {
                pvList.Add((InputPaperConfirmation)dataFromFile);
            }

            InputPaperConfirmation tempValue = new InputPaperConfirmation();

            for (int i = 0; i < pvList.Count; i++)
            {
                // File entries with no confirmation value are skipped, and device entries that no
                // file entry names are never checked.
                if (!string.IsNullOrEmpty(pvList[i].Paperconfirmation))
                {
                    tempValue = null;
                    // The file's cassette name is upper-cased with spaces turned into underscores
                    // before the exact match against device names, so "Cassette 1" looks up
                    // "CASSETTE_1". A missing device entry or a differing confirmation (ordinal,
                    // case-sensitive) ends the check with false.
                    tempValue = dvList.Find(x => x.Cassette.Equals(pvList[i].Cassette.ToUpper().Replace(" ", "_")));

                    if (tempValue == null)
                    {
                        result = false;
                        break;
                    }

                    if (!string.Equals(tempValue.Paperconfirmation, pvList[i].Paperconfirmation))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
            
        }
    }
}
