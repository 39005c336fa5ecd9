/*
 * Names a feature set that a Feature or Function member belongs to. Several can be stacked, and
 * the member is included for any set named.
 */
using System;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace FeatureSupport.Internal;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
internal sealed class RequiresFeatureSetAttribute : Attribute
{
	private FeatureSet featureSet;

	public FeatureSet GetFeatureSet()
	{
		return featureSet;
	}

	private void SetFeatureSet(FeatureSet featureSet)
	{
		this.featureSet = featureSet;
	}

	public RequiresFeatureSetAttribute(FeatureSet applicableFeatureSet)
	{
		SetFeatureSet(applicableFeatureSet);
	}
}
