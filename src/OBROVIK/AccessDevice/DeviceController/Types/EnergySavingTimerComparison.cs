using System;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// EnergySavingTimerComparison
    /// </summary>
    public sealed class EnergySavingTimerComparison : List<EnergySavingTimer>
    {
        /// <summary>
        /// Method returns the result of comparsion
        /// </summary>
        /// <param name="firstCollection">device settings</param>
        /// <param name="secondCollection">settings in UI</param>
        /// <returns>
        /// true if equals
        /// false if not
        /// </returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            // if both empty
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            // if one is empty and other not
            if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            // Equality is always called on the device entry, so null fields on a UI entry act as
            // wildcards.
            bool sett = true;
            
            // if parameters number is diffrent
            if (firstCollection.Count != secondCollection.Count)
            {
                // With differing counts, every UI entry must match some device entry, and extra
                // device entries are ignored. An empty UI list against any device list gives true.
                // Items are cast to EnergySavingTimer, so an item of another type throws.
                EnergySavingTimer energySavingTimer = null;

                // iterate the parameter in UI
                for (int i = 0; i < secondCollection.Count; i++)
                {
                    bool tmp = false;

                    energySavingTimer = (EnergySavingTimer)secondCollection[i];

                    // iterate the parameter from device
                    foreach (var device in firstCollection)
                    {
                        // if parameters equals
                        if (((EnergySavingTimer)device).Equals(energySavingTimer))
                        {
                            tmp = true;
                            break;
                        }
                    }

                    // parameters is not equals
                    sett &= tmp;
                }
            }
            else
            {
                // With equal counts, every device entry must match some UI entry. Matching is not
                // one-to-one, so device [A, A] against UI [A, B] gives true.
                sett = true;
                // iterate the parameter list from device
                for (int i = 0; i < firstCollection.Count; i++)
                {
                    bool tmp = false;

                    // iterate the parameter in UI
                    for (int j = 0; j < secondCollection.Count; j++)
                    {
                        // if parameters equals
                        if (firstCollection[i].Equals(secondCollection[j]))
                        {
                            tmp = true;
                            break;
                        }
                    }

                    // if parameter from device is not equal to parameter from UI
                    if (!tmp)
                    {
                        sett = false;
                        break;
                    }
                }
            }
            return sett;
        }
   }
}
