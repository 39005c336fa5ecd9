/*
 * Marks Feature enum members that FeatureManager reports as requiring a license.
 */
using System;

namespace FeatureSupport.Internal;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
internal sealed class LicensedAttribute : Attribute
{
}
