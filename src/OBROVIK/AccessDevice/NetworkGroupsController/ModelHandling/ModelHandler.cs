namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    ///     This class provide interation with config file from our
    ///     PACController package.
    /// </summary>
    internal class ModelHandler
    {
        /// <summary>
        /// Lazily created singleton; GetModelHandler has no locking, so calls from several threads
        /// at once could each build and load their own instance.
        /// </summary>
        private static ModelHandler _instance;

        private PACModelGroupHandler _pacGroupModelHandler;
        private SecurityModelGroupHandler _securityModelGroupHandler;

        /// <summary>
        /// Both configuration files are read here, so a missing file throws out of GetModelHandler
        /// and leaves no instance stored.
        /// </summary>
        private ModelHandler()
        {
            LoadModelsData();
        }

        /// <summary>
        ///     Get or create for first time instance of supported models list handler.
        /// </summary>
        public static ModelHandler GetModelHandler()
        {
            return _instance ?? (_instance = new ModelHandler());
        }

        private void LoadModelsData()
        {
            _pacGroupModelHandler = new PACModelGroupHandler();
            _pacGroupModelHandler.Init();

            _securityModelGroupHandler = new SecurityModelGroupHandler();
            _securityModelGroupHandler.Init();
        }

        public PACModelGroupHandler GetPACModelGroupHandler()
        {
            return _pacGroupModelHandler;
        }

        public SecurityModelGroupHandler GetSecurityModelGroupHandler()
        {
            return _securityModelGroupHandler;
        }
    }
}
