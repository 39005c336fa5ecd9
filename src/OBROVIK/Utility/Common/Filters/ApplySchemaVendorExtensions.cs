using Swashbuckle.Swagger.Model;
using Swashbuckle.SwaggerGen.Generator;

namespace OBROVIK.Utility.Common.Filters
{
    public class ApplySchemaVendorExtensions : IModelFilter
    {
        #region Public methods
        /// <summary>
        ///  Adding x-nullable for swagger scheme property
        /// </summary>
        /// <param name="model"></param>
        /// <param name="context"></param>
        public void Apply(Schema model, ModelFilterContext context)
        {
            // Dictionary Add throws if "x-nullable" is already present, so this filter must run at
            // most once per schema.
            model.Extensions.Add("x-nullable", true);
        }
        #endregion
    }
}
