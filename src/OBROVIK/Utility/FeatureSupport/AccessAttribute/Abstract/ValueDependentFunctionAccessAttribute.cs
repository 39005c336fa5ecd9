/*
 * Base for action-filter attributes whose access check depends on a value read from the action's
 * arguments. The constructor checks that the accessor type implements IModelPropertyAccessor, is
 * not abstract, and reports an ExtractedPropertyType equal to the subclass's ExpectedPropertyType,
 * then stores that type. ExtractPropertyValue later creates a fresh accessor, finds the matching
 * argument and returns the extracted value.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;
using System;
using System.Linq;
using System.Reflection;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    public abstract class ValueDependentFunctionAccessAttribute : FunctionAccessAttribute
    {
        protected abstract Type ExpectedPropertyType { get; }
        protected Type PropertyAccessorType { get; private set; }

        protected ValueDependentFunctionAccessAttribute(Type propertyAccessor)
        {
            if (propertyAccessor == null)
            {
                throw new ArgumentNullException(nameof(propertyAccessor));
            }

            var typeInfo = propertyAccessor.GetTypeInfo();
            var anyType2 = typeInfo.ImplementedInterfaces.Contains(typeof(IModelPropertyAccessor));
            var anyType3 = !typeInfo.IsAbstract;

            //Check if Property Accessor is of given type
            if (!(anyType2 && anyType3))
            {
                throw new ArgumentException("the property accessor should be an instance of IModelPropertyAccessor", "schedulePropertyAccessor");
            }
            //Initilization
            PropertyAccessorType = propertyAccessor;
            // ExpectedPropertyType is abstract and read here from the base constructor, before any
            // subclass constructor body runs, so an override must not rely on subclass fields.
            // CreateInstance needs a public parameterless constructor.
            if (((IModelPropertyAccessor)Activator.CreateInstance(PropertyAccessorType)).ExtractedPropertyType != ExpectedPropertyType)
            {
                throw new ArgumentException("the property accessor must return the same type that is expected by the access attribute", "schedulePropertyAccessor");
            }
        }

        protected T ExtractPropertyValue<T>(ActionExecutingContext executionContext)
        {
            var propertyExtractor = (IModelPropertyAccessor)Activator.CreateInstance(PropertyAccessorType);

            object obj = null;

            foreach (var arg in executionContext.ActionArguments)
            {
                // Matching is on exact runtime type, so an argument of a derived model type is not
                // found. Null arguments are skipped and the first match wins.
                if (arg.Value != null && arg.Value.GetType() == propertyExtractor.ExpectedModelType)
                {
                    obj = arg.Value;
                    break;
                }
            }

            if (obj == null)
            {
                throw new ArgumentException("The expected type exposed by property accessor is not found");
            }

            // T must match the extracted value's actual type, or this cast throws
            // InvalidCastException.
            return (T)propertyExtractor.ExtractPropertyValue(obj);
        }
    }
}
