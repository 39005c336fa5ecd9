/*
 * Answers questions about device models from DocBoxModelGroup.xml, which BaseHandler.Init must
 * load before any lookup. A model is matched by the name attribute of any model element, and its
 * generation comes from the generation attribute of that element's grandparent. Generation results
 * are cached per name in a dictionary, so repeated lookups avoid rescanning the XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DeviceGenerations = OBROVIK.AccessDevice.DocumentBoxController.DocumentBoxController.DeviceGenerations;

namespace OBROVIK.AccessDevice.DocumentBoxController.ModelHandling
{
    public class DocBoxModelGroupHandler : BaseHandler
    {
        private const string SearchModelString = "model";
        private const string FieldNameAttibute = "name";
        private const string GenerationAttribute = "generation";

        private Dictionary<string, DeviceGenerations> modelDictionary;

        public DocBoxModelGroupHandler()
        {
            modelDictionary = new Dictionary<string, DeviceGenerations>();
            HANDLER_FILENAME = "DocBoxModelGroup.xml";
        }

        /// <summary>
        /// True when at least one model element has a name attribute equal to the argument; throws
        /// HandlerNotInitedException if Init was not called.
        /// </summary>
        public bool CheckModel(string modeName)
        {
            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            var query = from s in document.Elements().Descendants(SearchModelString)
                        where (string)s.Attribute(FieldNameAttibute) == modeName
                        select s;

            return query.Any();
        }

        /// <summary>
        /// Misses that resolve to Unknown are cached too, so each name is searched only once.
        /// </summary>
        public DeviceGenerations GetModelGeneration(string modelName)
        {
            if (!modelDictionary.ContainsKey(modelName))
            {
                modelDictionary[modelName] = LoadModelGen(modelName);
            }

            return modelDictionary[modelName];
        }

        private DeviceGenerations LoadModelGen(string modeName)
        {
            DeviceGenerations retVal = DeviceGenerations.Unknown;

            if (document == null)
            {
                ThrowNotInitedException(this);
            }

            var query = from s in document.Elements().Descendants(SearchModelString)
                        where (string)s.Attribute(FieldNameAttibute) == modeName
                        select s;

            XElement model = query.FirstOrDefault();

            if (model != null)
            {
                // The generation is read two levels up, from the model's grandparent. With no
                // matching model or no attribute, Unknown is returned.
                var genNode = model.Parent.Parent;
                if (genNode != null)
                {
                    var genAttribute = genNode.Attribute(GenerationAttribute);

                    if (genAttribute != null)
                    {
                        // The attribute text must name a DeviceGenerations member, compared
                        // case-sensitively; otherwise Enum.Parse throws.
                        retVal = (DeviceGenerations)System.Enum.Parse(typeof(DeviceGenerations), genAttribute.Value);
                    }
                }
            }

            return retVal;
        }
    }
}
