/*
 * Contract for pulling one property value of a declared type out of a model object of a known
 * type.
 */
using System;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor
{
    public interface IModelPropertyAccessor
    {
        Type ExpectedModelType { get; }
        Type ExtractedPropertyType { get; }
        object ExtractPropertyValue(object theModelObject);
    }
}
