/*
 * Snapshot of brand and feature set returned by FeatureManager.GetFeatureState.
 */
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.FeatureSupport.Models;

public class FeatureState
{
	public Brand Brand { get; set; }

	public FeatureSet FeatureSet { get; set; }

	public string DocumentationPath { get; set; }
}
