/*
 * Declares what a HyPAS controller offers callers: installing, upgrading, activating,
 * deactivating, uninstalling and listing device applications, along with polling and timeout
 * settings and a progress event.
 */
namespace OBROVIK.AccessDevice.HyPASController
{
    using System;
    using System.Collections.Generic;

    using Models;
    using static Types.ApplicationValue;

    public interface IHyPASController
    {
        int PollingInterval { get; set; }

        int PollingTimeout { get; set; }

        int StatusCheckTimeout { get; set; }

        event Action<uint> ProgressChanged;
        
        HyPasResult Install(byte[] package, string ippPath);

        HyPasResult Upgrade(byte[] package, string ippPath);

         HyPasResult Activate(
             string serialNumber,
             string applicationId,
             string activationCode,
             EState activationType,
             string ippPath,
             bool isAfterInstall);

        HyPasResult Deactivate(string serialNumber, string applicationId, string ippPath);

         /// <summary>
         /// The batch overload returns one HyPasResult per application id, keyed by that id. The
         /// deactivate and uninstall flags are separate, and uninstall defaults to true.
         /// </summary>
         Dictionary<string, HyPasResult> Uninstall(
             string serialNumber, 
             IEnumerable<string> applicationIds, 
             string ippPath, 
             bool deactivate,
             bool uninstall = true);

        HyPasResult Uninstall(string applicationId, string ippPath);

        List<Types.ApplicationValue> GetApplications();

        void CleanUp();
    }
}
