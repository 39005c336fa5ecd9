using System.Collections.Generic;
using HyPasModelHandler = OBROVIK.AccessDevice.HyPASController.ModelHandling.ModelHandler;

namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    /// <summary>
    /// Process-wide holder of the user model configuration, loaded on first use. If loading throws,
    /// no instance is kept and the next call tries again.
    /// </summary>
    internal sealed class ModelHandler
    {
        private static ModelHandler theOnlyOneInstance;
        private UserModelGroupHandler userModelGroupHandler;

        private ModelHandler()
        {
            userModelGroupHandler = new UserModelGroupHandler();
            userModelGroupHandler.Init();
        }

        public static ModelHandler GetModelHandler()
        {
            if (theOnlyOneInstance == null)
            {
                theOnlyOneInstance = new ModelHandler();
            }

            return theOnlyOneInstance;
        }

        public UserModelGroupHandler GetUserModelGroupHandler()
        {
            return userModelGroupHandler;
        }

        public Dictionary<string, string> GetMibDictionary()
        {
            return HyPasModelHandler.GetModelHandler().MibDictionary;
        }
    }
}
