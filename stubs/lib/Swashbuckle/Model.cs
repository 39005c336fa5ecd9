// Stand-in for Swashbuckle 6 beta (not served): the Swashbuckle.Swagger.Model and Swashbuckle.SwaggerGen.Generator types that the model filters use.
using System.Collections.Generic;
using Swashbuckle.Swagger.Model;

namespace Swashbuckle.Swagger.Model
{
    /// <summary>
    /// The schema of one model in the swagger document; Extensions holds the "x-" vendor values.
    /// </summary>
    public class Schema
    {
        public IDictionary<string, object> Extensions { get; } = new Dictionary<string, object>();
    }
}

namespace Swashbuckle.SwaggerGen.Generator
{
    /// <summary>
    /// Context handed to a model filter with the schema it may change.
    /// </summary>
    public class ModelFilterContext
    {
    }

    /// <summary>
    /// Changes the schema generated for a model.
    /// </summary>
    public interface IModelFilter
    {
        void Apply(Schema model, ModelFilterContext context);
    }
}
