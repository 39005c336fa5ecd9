/*
 * Creates a single shared instance on first request, which loads the OID map through
 * UserMibHandler once. MibDictionary then returns that same map, which is null when the config
 * holds no snmp-oid element.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.HyPASController.ModelHandling
{
    internal sealed class ModelHandler
    {
        private static ModelHandler _singleton;

        private Dictionary<string, string> _mibDictionary;

        private ModelHandler()
        {
            LoadUserMibs();
        }

        public static ModelHandler GetModelHandler()
        {
            if (_singleton == null)
            {
                _singleton = new ModelHandler();
            }
            return _singleton;
        }

        private void LoadUserMibs()
        {
            UserMibHandler handler = new UserMibHandler();
            handler.Init();
            _mibDictionary = handler.GetOids();
        }

        public Dictionary<string, string> MibDictionary {
            get { return _mibDictionary; }
        }
    }
}
