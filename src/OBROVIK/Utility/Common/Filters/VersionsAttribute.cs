using System;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Names the API versions whose documentation lists the action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public class VersionsAttribute : Attribute
    {
        public VersionsAttribute(params string[] acceptedVersions)
        {
            AcceptedVersions = acceptedVersions ?? new string[0];
        }

        public string[] AcceptedVersions { get; private set; }
    }
}
