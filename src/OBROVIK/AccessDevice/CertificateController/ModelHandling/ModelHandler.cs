using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace OBROVIK.AccessDevice.CertificateController.ModelHandling
{
    /// <summary>
    /// The certificate management models listed in Conf/CertificateManagementModels.xml (beside the
    /// program), read once: each model element gives its name and whether it supports BRAVALIA.
    /// </summary>
    public class ModelHandler
    {
        private static readonly Lazy<ModelHandler> instance = new Lazy<ModelHandler>(() => new ModelHandler());

        private readonly Dictionary<string, CertificateManagementModel> models = new Dictionary<string, CertificateManagementModel>();

        private ModelHandler()
        {
            var document = new XmlDocument();
            document.Load(Path.Combine(AppContext.BaseDirectory, "Conf", "CertificateManagementModels.xml"));
            foreach (XmlElement element in document.GetElementsByTagName("model"))
            {
                string name = element.GetAttribute("name");
                bool.TryParse(element.GetAttribute("supportsBRAVALIA"), out bool supportsBRAVALIA);
                models[name] = new CertificateManagementModel(name, supportsBRAVALIA);
            }
        }

        public static ModelHandler getInstance()
        {
            return instance.Value;
        }

        /// <summary>
        /// The model of that exact name, or null when the list does not hold it.
        /// </summary>
        public CertificateManagementModel getModel(string modelName)
        {
            return modelName != null && models.TryGetValue(modelName, out var model) ? model : null;
        }
    }
}
