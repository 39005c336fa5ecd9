/*
 * Binds a simple property from the form value whose key is the name in the property's DataMember
 * attribute, not the property name. BindModelAsync finds sibling keys under the model's parent
 * prefix and looks up the DataMember name among them. It then converts the first value found to
 * the property type through ConvertValue. A failed conversion is logged and raised as
 * InvalidOperationException.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Binding.FormNameBinding
{
   public class FormNameModelBinder : IModelBinder
   {
      /// <summary>
      /// The logger is resolved from the IoC container only on first access, which happens when an
      /// error is logged.
      /// </summary>
      private readonly Lazy<ILogger<FormNameModelBinder>> _logger = IoC.Instance().GetLazy<ILogger<FormNameModelBinder>>();


      private ILogger<FormNameModelBinder> _Logger
      {
         get { return _logger.Value; }
      }

      public Task BindModelAsync(ModelBindingContext bindingContext)
      {
         var type = bindingContext.ModelMetadata.ContainerType;
         var provider = bindingContext.ValueProvider as CompositeValueProvider;

         // Without a container type or a composite value provider, the result is left unset rather
         // than marked failed.
         if (type != null && provider != null)
         {
            var descriptor = type.GetProperty(bindingContext.ModelMetadata.PropertyName);
            var attribute = descriptor.GetCustomAttribute(typeof(DataMemberAttribute), false) as DataMemberAttribute;

            if (attribute != null)
            {
               var lastDot = bindingContext.ModelName.LastIndexOf(".");
               // For a model name like "order.Items[0].Price" the parent prefix is
               // "order.Items[0]"; a name with no dot uses the empty root prefix.
               var parent = lastDot == -1 ? string.Empty : bindingContext.ModelName.Substring(0, lastDot);
               // The returned map goes from each child key to its full key under the prefix, so
               // the DataMember name resolves to the full form key.
               var kvps = provider.GetKeysFromPrefix(parent);

               var formKey = attribute.Name;
               kvps.TryGetValue(formKey, out var internalFormKey);
               if (internalFormKey != null)
               {
                  var val = provider.GetValue(internalFormKey);
                  // Only the first submitted value is used.
                  var vObj = ConvertValue(val.Culture, val.FirstValue, descriptor.PropertyType);
                  bindingContext.Result = ModelBindingResult.Success(vObj);
               }
               else
               {
                  bindingContext.Result = ModelBindingResult.Failed();
               }
            }
         }

         return Task.CompletedTask;
      }

      private object ConvertValue(CultureInfo culture, string value, Type type)
      {
         // Null passes through unchanged, as does a string when the target type already accepts a
         // string, such as string or object.
         if (value == null || type.IsInstanceOfType(value))
         {
            return value;
         }

         if (string.IsNullOrEmpty(value))
         {
            return null;
         }

         var converter = TypeDescriptor.GetConverter(type);
         // The target type's converter reading from string is tried first; otherwise the string
         // converter writing to the target type is used.
         var contype = converter.CanConvertFrom(value.GetType());

         if (!contype)
         {
            converter = TypeDescriptor.GetConverter(value.GetType());
         }

         if (!contype && !converter.CanConvertTo(type))
         {
            if (Enum.IsDefined(type, value))
            {
               return Enum.ToObject(type, Convert.ToInt32(value));
            }

            // For a nullable target, conversion is retried with the underlying type.
            var nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null)
            {
               return ConvertValue(culture, value, nullableType);
            }

            var message =
               string.Format("FormNameModelBinder. Cannot convert {0} to type - {1}", value, type);
            _Logger.LogError(message);

            throw new InvalidOperationException(message);
         }

         // Any converter exception is logged and wrapped, with the original kept as the inner
         // exception.
         try
         {
            var convertedVal = contype ? 
               converter.ConvertFrom(null, culture, value) :
               converter.ConvertTo(null, culture, value, type);


            return convertedVal;
         }
         catch (Exception e)
         {
            var message = string.Format("FormNameModelBinder. Cannot convert {0} to type - {1}", value, type);

            _Logger.LogError(message);

            throw new InvalidOperationException(message, e);
         }
      }
   }
}
