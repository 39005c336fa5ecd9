/*
 * Describes one device-model property (shared info, restart requirement, read-only flag, supported
 * parameters, optional constraints) and combines two such descriptions into a new one. Merge
 * unions the parameter lists, ORs the flags and delegates the common info and constraints to their
 * own Merge methods.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceModelPropertyInfo : DeviceSettingInfo, IMergeDeviceSettings<DeviceModelPropertyInfo>
    {
        /// <summary>
        /// Used when the property has no constraints; null is passed to the base as its
        /// constraints.
        /// </summary>
        public DeviceModelPropertyInfo(CommonPropertyInfo common, 
            bool requiresRestart, 
            IReadOnlyList<string> supportedParameters, 
            bool readOnly = false) : 
            base(common, supportedParameters, null)
        {
            RequiresRestart = requiresRestart;
            ReadOnly = readOnly;
        }

        public DeviceModelPropertyInfo(CommonPropertyInfo common, 
            bool requiresRestart, 
            IReadOnlyList<string> supportedParameters, 
            DevicePropertyConstraints constraints,
            bool readOnly = false) :
            base(common, supportedParameters, constraints)
        {
            Constraints = constraints;
            RequiresRestart = requiresRestart;
            ReadOnly = readOnly;
        }

        public bool ReadOnly { get; private set; }
               
        /// <summary>
        /// mergeElement must be non-null, because its Common is read without a check. The merged
        /// property needs a restart or is read-only if either input is.
        /// </summary>
        public DeviceModelPropertyInfo Merge(DeviceModelPropertyInfo mergeElement)
        {
            var common = Common.Merge(mergeElement.Common);

            var requiresrestart = RequiresRestart || mergeElement.RequiresRestart;
            var isReadOnly = ReadOnly || mergeElement.ReadOnly;

            // If only one list is non-null, that list is used as it stands; if both are null, the
            // result is null.
            var mergeParams = SupportedParameters ?? mergeElement.SupportedParameters;

            if (SupportedParameters != null && mergeElement.SupportedParameters != null)
            {
                // This keeps first-seen order and drops duplicates: [a,b] and [b,c] give [a,b,c].
                mergeParams = SupportedParameters.Concat(mergeElement.SupportedParameters).Distinct().ToList().AsReadOnly();
            }

            // With `as`, constraints of any other type count as null here, so the other element's
            // constraints are taken instead.
            var mergeConstraints = Constraints as DevicePropertyConstraints;
            var otherConstraints = mergeElement.Constraints as DevicePropertyConstraints;

            if (mergeConstraints != null)
            {
                mergeConstraints = mergeConstraints.Merge(otherConstraints);
            }
            else
            {                
                mergeConstraints = otherConstraints;
            }
            
            // This returns a new instance rather than changing this one.
            return new DeviceModelPropertyInfo(common, requiresrestart, mergeParams, mergeConstraints, isReadOnly);
        }
    }
}
