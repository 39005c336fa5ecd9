/*
 * Owns the active feature catalog and answers feature, function, capability and license questions
 * from it. The constructor builds the catalog for the given feature set, attaches the brand and
 * capabilities, and writes each capability's name and state to the console. LoadConfiguration can
 * later build a new catalog and replace the one shared field that every query reads.
 */
using FeatureSupport.Internal;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OBROVIK.Utility.FeatureSupport;

public sealed class FeatureManager : IFeatureActivator, IFeatureStateProvider
{
	private readonly FeatureCatalogBuilder featureCollectionFactory;

	private FeatureCatalog featureCollection;

	private readonly string title;

	public string ProjectTitle => title;

	public FeatureManager(string projectTitle, FeatureSet featureSet, Brand branding, IEnumerable<SysCapability> capabilitySet)
	{
		title = projectTitle;
		featureCollectionFactory = new FeatureCatalogBuilder();
		LoadConfiguration(featureSet, branding, capabilitySet);
		PrintCapabilities();
	}

	private void PrintCapabilities()
	{
		foreach (SysCapability item in featureCollection.GetCapabilities())
		{
			global::System.Console.WriteLine($"Name = {item.Name}, State = {item.State}");
		}
	}

	public bool IsFeatureEnabled(Feature obrovikFeature)
	{
		if (!featureCollection.GetFeatures().Any(feature => feature.GetFeature() == obrovikFeature))
		{
			return false;
		}
		// The Any check above guarantees a match, so FirstOrDefault is not null here. If two nodes
		// share a feature, the first one decides.
		return featureCollection.GetFeatures().Where(feature => feature.GetFeature() == obrovikFeature).FirstOrDefault()
			.IsEnabled();
	}

	public bool IsFunctionEnabled(Function obrovikFunction)
	{
		// A function counts as enabled through the IsEnabled flag of the feature that contains it,
		// not through the FunctionNode's own flag. If function F sits under features A (disabled)
		// and B (enabled), the feature listed first decides: A gives false.
		if (!featureCollection.GetFeatures().Any(feature => feature.GetFunctions().Any(function => function.GetFunction() == obrovikFunction)))
		{
			return false;
		}
		IEnumerable<FeatureNode> option = featureCollection.GetFeatures().Where(feature => feature.GetFunctions().Any(function => function.GetFunction() == obrovikFunction));
		if (option.Count() <= 0)
		{
			return false;
		}
		return option.FirstOrDefault().IsEnabled();
	}

	public CapabilityState GetCapabilityState(Capability capability)
	{
		// A capability absent from the list reads as Disabled. If several entries share a name,
		// the first one wins.
		SysCapability sysCapability = featureCollection.GetCapabilities().FirstOrDefault(item => item.Name == capability);
		if (sysCapability == null)
		{
			return CapabilityState.Disabled;
		}
		return sysCapability.State;
	}

	public void LoadConfiguration(FeatureSet featureSet, Brand branding, IEnumerable<SysCapability> capabilitySet)
	{
		// BuildCatalog does not apply the branding, so the brand, feature set and capabilities are
		// all set on the new catalog before it replaces the current one.
		FeatureCatalog catalog = featureCollectionFactory.BuildCatalog(featureSet, branding);
		catalog.SetBrand(branding);
		catalog.SetFeatureSet(featureSet);
		catalog.SetCapabilities(capabilitySet);
		featureCollection = catalog;
	}

	public FeatureState GetFeatureState()
	{
		// DocumentationPath is always returned empty.
		return new FeatureState
		{
			Brand = featureCollection.GetBrand(),
			FeatureSet = featureCollection.GetFeatureSet(),
			DocumentationPath = String.Empty
		};
	}

	public bool RequiresLicense(Feature obrovikFeature)
	{
		return GetAllLicenseFeatures().Contains(obrovikFeature);
	}

	/// <summary>
	/// The attribute scan reruns on every call, including each RequiresLicense check.
	/// </summary>
	public IEnumerable<Feature> GetAllLicenseFeatures()
	{
		return from field in typeof(Feature).GetFields()
			where field.GetCustomAttributes<LicensedAttribute>().Any()
			select (Feature)Enum.Parse(typeof(Feature), field.Name);
	}
}
