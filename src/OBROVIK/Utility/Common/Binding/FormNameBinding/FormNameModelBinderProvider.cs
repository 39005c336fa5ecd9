/*
 * Picks FormNameModelBinder for simple-typed properties that carry a DataMember attribute declared
 * on the property itself. Returning null for everything else lets MVC try its other providers.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace OBROVIK.Utility.Common.Binding.FormNameBinding
{
   public class FormNameModelBinderProvider : IModelBinderProvider
   {
      public IModelBinder GetBinder(ModelBinderProviderContext context)
      {
         if (context == null)
         {
            throw new ArgumentNullException("context");
         }

         if (!context.Metadata.IsComplexType)
         {
            var propName = context.Metadata.PropertyName;

            // Top-level parameters and models have no property name or container, so they are
            // skipped.
            if (propName == null || context.Metadata.ContainerType == null)
            {
               return null;
            }

            var prop = context.Metadata.ContainerType.GetProperty(propName);
            var attributes = prop.GetCustomAttributes(typeof(DataMemberAttribute), false);

            if (attributes.FirstOrDefault() != null)
            {
               return new FormNameModelBinder();
            }
         }

         return null;
      }
   }
}
