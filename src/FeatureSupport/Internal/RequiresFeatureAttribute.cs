/*
 * Names the single Feature that a Function enum member belongs under. FeatureCatalogBuilder nests
 * a function beneath a feature only when this attribute names it.
 */
using System;

namespace FeatureSupport.Internal;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
internal sealed class RequiresFeatureAttribute : Attribute
{
	private OBROVIK.Utility.FeatureSupport.Feature feature;

	public OBROVIK.Utility.FeatureSupport.Feature GetFeature()
	{
		return feature;
	}

	private void SetFeature(OBROVIK.Utility.FeatureSupport.Feature feature)
	{
		this.feature = feature;
	}

	public RequiresFeatureAttribute(OBROVIK.Utility.FeatureSupport.Feature applicableFeature)
	{
		SetFeature(applicableFeature);
	}
}
