/*
 * Lazily creates one shared instance that builds and initializes a DocBoxModelGroupHandler on
 * first access, so the XML is loaded once and the same handler is returned afterwards. Creation
 * fails with the handler's exception if the configuration file is missing.
 */
namespace OBROVIK.AccessDevice.DocumentBoxController.ModelHandling
{
    public class ModelHandler
    {
        private static ModelHandler theOnlyOneInstance;
        private DocBoxModelGroupHandler docBoxGroupModelHandler;

        private ModelHandler()
        {
            LoadModels();
        }

        public static ModelHandler GetModelHandler()
        {
            if (theOnlyOneInstance == null)
            {
                theOnlyOneInstance = new ModelHandler();
            }

            return theOnlyOneInstance;
        }

        private void LoadModels()
        {
            docBoxGroupModelHandler = new DocBoxModelGroupHandler();
            docBoxGroupModelHandler.Init();
        }

        public DocBoxModelGroupHandler DocBoxGroupModelHandler
        {
            get
            {
                return docBoxGroupModelHandler;
            }
        }
    }
}
