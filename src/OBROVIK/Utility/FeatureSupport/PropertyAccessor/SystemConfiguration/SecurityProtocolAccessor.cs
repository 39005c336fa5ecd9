/*
 * Accessor for a model that is itself an HttpsMode value. Model type and extracted type are both
 * HttpsMode, and extraction returns the object unchanged.
 */
using System;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.SystemConfiguration;

public class SecurityProtocolAccessor : IModelPropertyAccessor
{
	public Type ExpectedModelType => typeof(HttpsMode);

	public Type ExtractedPropertyType => typeof(HttpsMode);

	public object ExtractPropertyValue(object theModelObject)
	{
		return theModelObject;
	}
}
