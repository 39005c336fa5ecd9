/*
 * Builds a catalog by reading attributes on the Feature and Function enum members through
 * reflection. A Feature member is included when one of its RequiresFeatureSet attributes names the
 * requested set. Each included feature then gets the Function members whose RequiresFeature
 * attribute names that feature and whose RequiresFeatureSet attributes name the same set. Every
 * feature and function node is created enabled and visible. The branding argument is not passed to
 * the catalog, so callers set the brand and capabilities on the result themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;

namespace FeatureSupport.Internal;

internal class FeatureCatalogBuilder
{
	public FeatureCatalog BuildCatalog(FeatureSet featureSet, Brand branding)
	{
		IEnumerable<OBROVIK.Utility.FeatureSupport.Feature> enumerable = GetSupportedFeatures(featureSet);
		FeatureCatalog featureCollection = new FeatureCatalog(BuildFeatureNodes(featureSet, enumerable), featureSet);
		return featureCollection;
	}

	private IEnumerable<OBROVIK.Utility.FeatureSupport.Feature> GetSupportedFeatures(FeatureSet featureSet)
	{
		Assembly assembly = typeof(OBROVIK.Utility.FeatureSupport.Feature).GetTypeInfo().Assembly;
		// Filtering by attribute happens before Enum.Parse, so only members tagged for the set are
		// turned back into enum values, through their field names.
		return typeof(OBROVIK.Utility.FeatureSupport.Feature).GetFields()
			.Where(field => field.GetCustomAttributes<RequiresFeatureSetAttribute>().Any(attribute => attribute.GetFeatureSet() == featureSet))
			.Select(field => (OBROVIK.Utility.FeatureSupport.Feature)Enum.Parse(typeof(OBROVIK.Utility.FeatureSupport.Feature), field.Name));
	}

	private IEnumerable<Function> GetSupportedFunctions(FeatureSet featureSet, OBROVIK.Utility.FeatureSupport.Feature feature)
	{
		Assembly assembly = typeof(Function).GetTypeInfo().Assembly;
		return typeof(Function).GetFields()
			.Where(field => field.GetCustomAttributes<RequiresFeatureAttribute>().Any(attribute => attribute.GetFeature() == feature)
				&& field.GetCustomAttributes<RequiresFeatureSetAttribute>().Any(attribute => attribute.GetFeatureSet() == featureSet))
			.Select(field => (Function)Enum.Parse(typeof(Function), field.Name));
	}

	private IEnumerable<FeatureNode> BuildFeatureNodes(FeatureSet featureSet, IEnumerable<OBROVIK.Utility.FeatureSupport.Feature> features)
	{
		List<FeatureNode> list = new List<FeatureNode>();
		foreach (OBROVIK.Utility.FeatureSupport.Feature item in features)
		{
			// This runs the Function reflection scan once per feature. The lazy query is
			// materialized by BuildFunctionNodes.
			IEnumerable<Function> functions = GetSupportedFunctions(featureSet, item);
			IEnumerable<FunctionNode> supportedFunctions = BuildFunctionNodes(functions);
			list.Add(new FeatureNode(item, supportedFunctions, true, true));
		}
		return list;
	}

	private IEnumerable<FunctionNode> BuildFunctionNodes(IEnumerable<Function> functions)
	{
		List<FunctionNode> list = new List<FunctionNode>();
		{
			foreach (Function function in functions)
			{
				list.Add(new FunctionNode(function, true, true));
			}
			return list;
		}
	}
}
