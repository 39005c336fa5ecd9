/*
 * Abstract base that refuses a null registry client and keeps it in a protected field for
 * subclasses.
 */
using System;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    public abstract class BaseManagerClient
    {
        protected IRegistryClient _registryClient;

        public BaseManagerClient(IRegistryClient registryClient)
        {
            // Failing fast here means the field is never null once construction finishes.
            if (registryClient == null)
            {
                throw new ArgumentNullException(nameof(registryClient));
            }

            this._registryClient = registryClient;

        }

    }
}
