using OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling;
using OBROVIK.AccessDevice.NetworkGroupsController.Models;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Abstract
{
    /// <summary>
    /// Controller for group access rights on one device: builds up a model of groups and security
    /// values, then writes it out with Submit.
    /// </summary>
    public interface IPACController
    {
        /// <summary>
        /// Gives the model built so far; changes made through the methods below stay in it until
        /// Submit.
        /// </summary>
        PACModel GetModel();

        /// <summary>
        /// Rebuilds the controller state; afterwards the model no longer holds earlier changes.
        /// </summary>
        void Reinitialize();
        
        /// <summary>
        /// Submit models
        /// </summary>
        void Submit();

        /// <summary>
        /// Lock the group security setting
        /// </summary>
        void LockSecurity();
        
        /// <summary>
        /// Unlock the group security setting
        /// </summary>
        void UnlockSecurity();

        /// <summary>
        /// Set ignore device locks
        /// </summary>
        void SetIgnoreLock(bool ignoreLock);

        /// <summary>
        /// Clears current model
        /// </summary>
        void Clear();
        
        /// <summary>
        /// Gets number of groups created on device
        /// </summary>
        int GetGroupsCount();

        /// <summary>
        /// Get the group by index
        /// </summary>
        /// <param name="index"> index per table </param>
        /// <param name="isToc"> 
        /// true - group added to model using add group method (index from 1 to count)
        /// false - group from device (index from 0 to count - 1)
        /// </param>
        GroupValue GetGroupByIndex(int index, bool isToc);

        /// <summary>
        /// Gets group by id
        /// </summary>
        GroupValue GetGroup(int id);

        /// <summary>
        /// Adds a new group to the security model.
        /// </summary>
        void AddNewGroup(GroupValue groupvalue);
        
        /// <summary>
        /// Adds a new group to the security model and sends Get
        /// </summary>
        void AddNewGroupAndSendGet(GroupValue group);

        /// <summary>
        /// Finds a group based on its id, then adds it, or edits the group if its already in the models
        /// </summary>
        void AddNewOrEditExistingGroup(GroupValue group);

        /// <summary>
        /// Remove the specified group from the security model.
        /// </summary>
        void RemoveGroup(GroupValue group);
        
        /// <summary>
        /// Edits the specified group.
        /// </summary>
        void EditGroup(GroupValue group);

        /// <summary>
        /// Checks if device has given group id and group is of type normal
        /// </summary>
        /// <param name="groupId"> given group id </param>
        /// <returns>true - if device has given group id and group is of type normal false - otherwise</returns>
        bool Exists(int groupId);

        /// <summary>
        /// Gets the security value
        /// </summary>
        SecurityValue GetSecurityValue();
        
        /// <summary>
        /// Sets the security value
        /// </summary>
        string SetSecurityValue(SecurityValue security);

        /// <summary>
        /// Get the security model
        /// </summary>
        OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling.SecurityModel GetSecurityModel();

        /// <summary>
        /// Gets the security settings value
        /// </summary>
        SecurityValue GetSettingsValue();

        /// <summary>
        /// Sets the security settings value
        /// </summary>
        void SetSettingsValue(SecurityValue security);

        /// <summary>
        /// Gets group authorization enabled
        /// </summary>
        bool GetGroupAuthorizationOnOff();

        /// <summary>
        /// Sets group authorization enabled
        /// </summary>
        void SetGroupAuthorizationOnOff(bool value);

        /// <summary>
        /// Prompts the device to wake before other calls.
        /// </summary>
        void WakeUp();
         
        /// <summary>
        /// Reports whether a fax unit is present, which matters for the fax restriction column of
        /// the group table.
        /// </summary>
        bool IsFaxInstalled();
    }
}
