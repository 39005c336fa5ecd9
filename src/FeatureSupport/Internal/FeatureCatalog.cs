/*
 * Holds the feature tree built for one feature set, along with the capability list, brand and
 * priority that callers read back through getters. Features are fixed at construction. The feature
 * set, capabilities and brand can be replaced later through public setters. Capabilities stay null
 * until SetCapabilities is called, so GetCapabilities must not be enumerated before that.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;

namespace FeatureSupport.Internal;

internal class FeatureCatalog
{
	private FeatureSet featureSet;

	private IEnumerable<FeatureNode> features;

	private IEnumerable<SysCapability> capabilities;

	private int priority;

	private Brand brand;

	public FeatureCatalog(IEnumerable<FeatureNode> featureCollection, FeatureSet featureSet, Brand branding = Brand.VigilOBROVIK, int priority = 0)
	{
		SetFeatures(featureCollection);
		SetFeatureSet(featureSet);
	}

	/// <summary>
	/// Produces a catalog with an empty feature list and FeatureSet.None. Its capabilities are
	/// still null, so any feature or function query on it answers false.
	/// </summary>
	public static FeatureCatalog Empty()
	{
		return new FeatureCatalog(new List<FeatureNode>(), FeatureSet.None, Brand.VigilOBROVIK);
	}

	public FeatureSet GetFeatureSet()
	{
		return featureSet;
	}

	public void SetFeatureSet(FeatureSet featureSet)
	{
		this.featureSet = featureSet;
	}

	public IEnumerable<FeatureNode> GetFeatures()
	{
		return features;
	}

	private void SetFeatures(IEnumerable<FeatureNode> featureCollection)
	{
		features = featureCollection;
	}

	public IEnumerable<SysCapability> GetCapabilities()
	{
		return capabilities;
	}

	public void SetCapabilities(IEnumerable<SysCapability> capabilitySet)
	{
		capabilities = capabilitySet;
	}

	public int GetPriority()
	{
		return priority;
	}

	private void SetPriority(int priority)
	{
		this.priority = priority;
	}

	public Brand GetBrand()
	{
		return brand;
	}

	public void SetBrand(Brand brand)
	{
		this.brand = brand;
	}
}
