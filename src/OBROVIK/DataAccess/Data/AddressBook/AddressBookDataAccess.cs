/*
 * Reads and replaces a device's address book (contacts, groups, one-touch keys and fax encryption
 * key numbers) in the configured database. All SQL text comes from a query provider that is picked
 * once per instance for the database engine. A refresh deletes the device's rows from all four
 * tables, then reinserts each non-empty collection. Contacts and groups go in multi-row batches
 * sized to the engine's parameter limit, while keys go one row per statement. Methods that take an
 * IDbController let a caller run several reads over one connection; the others open and dispose
 * their own controller.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using OBROVIK.DataAccess.Data.AddressBook.Converters;
using OBROVIK.DataAccess.Data.AddressBook.Helpers;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AddressBook.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.DataAccess.Data.Helpers;
using OBROVIK.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common;
using System;
using Microsoft.Extensions.Logging;

namespace OBROVIK.DataAccess.Data.AddressBook
{
    /// <summary>
    /// Connection settings come from BaseDataAccess, and every statement goes through
    /// queryProvider, so the same C# paths serve the MS SQL and Firebird providers that
    /// DatabaseFactory chooses between from Settings.
    /// </summary>
    public class AddressBookDataAccess : BaseDataAccess, IAddressBookDataAccess
    {
        /// <summary>
        /// Resolved from the IoC container on the first use of logger, not when the object is
        /// constructed.
        /// </summary>
        private readonly Lazy<ILogger<AddressBookDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<AddressBookDataAccess>>();
        public ILogger<AddressBookDataAccess> logger => this.lazyLogger.Value;
        private QueryProvider queryProvider;

        public AddressBookDataAccess() : base()
        {
            this.queryProvider = DatabaseFactory
                .CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        #region Public Methods

        /// <summary>
        /// Returns true only after every delete and insert has finished; any exception is logged
        /// and turned into false, so callers never see it. No BeginTransaction comes before the
        /// deletes, and each Add method begins and commits its own transaction, so the inserts are
        /// committed separately from each other.
        /// </summary>
        public bool RefreshAddressBook(string deviceId, Utility.DomainModel.AddressBook.AddressBook addressBook, IEnumerable<int> faxEncryptionKeys)
        {
            try
            {
                using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var paramArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                    var query = this.queryProvider.DeleteContacts;

                    controller.ExecuteNonQuery(query, paramArray);

                    paramArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                    query = this.queryProvider.DeleteGroups;

                    controller.ExecuteNonQuery(query, paramArray);

                    paramArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                    query = this.queryProvider.DeleteKeys;

                    controller.ExecuteNonQuery(query, paramArray);

                    paramArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                    query = this.queryProvider.DeleteFaxEncryptionKeys;

                    controller.ExecuteNonQuery(query, paramArray);

                    // A null or empty collection skips its insert, which also keeps AddContacts
                    // and AddGroups from passing a null first item to the parameter helper when
                    // they size their batches.
                    if (addressBook.Contacts != null && addressBook.Contacts.Any())
                    {
                        AddContacts(deviceId, addressBook.Contacts, controller);
                    }

                    if (addressBook.Groups != null && addressBook.Groups.Any())
                    {
                        AddGroups(deviceId, addressBook.Groups, controller);
                    }

                    if (addressBook.Keys != null && addressBook.Keys.Any())
                    {
                        AddOneTouchKeys(deviceId, addressBook.Keys, controller);
                    }

                    // Fax encryption keys arrive as a separate argument because the AddressBook
                    // model carries no such collection.
                    if (faxEncryptionKeys != null && faxEncryptionKeys.Any())
                    {
                        AddFaxEncryptionKeys(deviceId, faxEncryptionKeys, controller);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"Address book items refreshing was failed. Error: {ex}");
                return false;
            }
        }

        /// <summary>
        /// Runs the three per-device reads over one connection. On failure it returns null rather
        /// than throwing, so null means a database error, not an empty book. Fax encryption keys
        /// are not included here; GetFaxEncryptionKeys reads them separately.
        /// </summary>
        public Utility.DomainModel.AddressBook.AddressBook GetAddressBook(string deviceId)
        {
            try
            {
                using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var contacts = GetContacts(deviceId, controller);
                    var groups = GetGroups(deviceId, controller);
                    var oneTouchKeys = GetOneTouchKeys(deviceId, controller);

                    return new Utility.DomainModel.AddressBook.AddressBook
                    {
                        Contacts = contacts,
                        Groups = groups,
                        Keys = oneTouchKeys,
                    };
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"Address book items can not be retrieved from database. Error: {ex}");
                return null;
            }
        }

        /// <summary>
        /// Unlike the two methods above, this has no try/catch, so database errors reach the
        /// caller.
        /// </summary>
        public IEnumerable<int> GetFaxEncryptionKeys(string deviceId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var paramArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                return controller.Select(this.queryProvider.SelectFaxEncryptionKeys, paramArray, AddressBookConverter.GetFaxEncryptionKeyValues);
            }
        }

        /// <summary>
        /// Uses the caller's controller and leaves its lifetime to the caller; GetContacts and
        /// GetGroups follow the same pattern.
        /// </summary>
        public IEnumerable<OneTouchKeyValue> GetOneTouchKeys(string deviceId, IDbController dbController)
        {
            var paramArray = AddressBookDbParamsHelper.DeviceParam(dbController, deviceId);

            return dbController.Select(this.queryProvider.SelectKeys, paramArray, AddressBookConverter.GetOneTouchKeyValues);
        }

        #endregion

        #region Private Methods

        private void AddOneTouchKeys(string deviceId, IEnumerable<OneTouchKeyValue> oneTouchKeys, IDbController dbController)
        {
            var sb = new StringBuilder();
            var keysList = new List<OneTouchKeyValue>(oneTouchKeys);

            dbController.BeginTransaction();

            for (var i = 0; i < keysList.Count; i++)
            {
                sb.Append(this.queryProvider.InsertKeys);

                sb.Append($" VALUES (@deviceId, @keyId{i}, @displayName{i}, @addressId{i}, @addressType{i})");

                var parameters = AddressBookDbParamsHelper.SaveOneTouchKeysParams(dbController, deviceId, keysList);

                dbController.ExecuteNonQuery(sb.ToString(), parameters);

                // Cleared so the next pass starts from the bare INSERT text instead of appending a
                // second statement to this one.
                sb.Clear();
            }

            dbController.Commit();
        }

        private void AddFaxEncryptionKeys(string deviceId, IEnumerable<int> faxEncryptionKeys, IDbController dbController)
        {
            var sb = new StringBuilder();

            dbController.BeginTransaction();

            for (var i = 0; i < faxEncryptionKeys.Count(); i++)
            {
                sb.Append(this.queryProvider.InsertFaxEncryptionKeys);

                sb.Append($" VALUES (@deviceId, @number{i})");

                var parameters = new List<IDbDataParameter> { dbController.CreateParameter("deviceId", deviceId) };

                parameters.Add(dbController.CreateParameter($"number{i}", faxEncryptionKeys.ToArray()[i]));

                dbController.ExecuteNonQuery(sb.ToString(), parameters.ToArray());

                sb.Clear();
            }

            dbController.Commit();
        }

        public IEnumerable<PersonalAddressValue> GetContacts(string deviceId, IDbController dbController)
        {
            var paramArray = AddressBookDbParamsHelper.DeviceParam(dbController, deviceId);

            return dbController.Select(this.queryProvider.GetContacts, paramArray, AddressBookConverter.GetContacts);
        }

        /// <summary>
        /// An empty id list returns an empty dictionary without opening a connection. Otherwise the
        /// id count decides the path: either each id is bound as its own parameter, or, for lists
        /// above the engine's parameter limit, DataAccessUnlimitedHelper rebuilds the query around
        /// the ids and only the device parameter is bound.
        /// </summary>
        public Dictionary<int, ContactPasswords> GetPasswords(string deviceId, IEnumerable<int> contactIds)
        {
            var response = new Dictionary<int, ContactPasswords>();
            if (!contactIds.Any()) return response;         //no need to request info, response = empty dictionary

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameterForList paramList;

                if (BaseUnlimitedHelper.IsQueryWithParametersAllowed(controller.GetDatabaseName(), contactIds.Count()))
                {
                    // Ids are passed as strings, and the helper returns both the query text to run
                    // and its matching parameters, which replace the raw GetContactPasswords text.
                    paramList = AddressBookDbParamsHelper.CreateContactPasswordsParams(
                                            controller, contactIds.ToArray().Select(x => x.ToString()).ToArray(),
                                            this.queryProvider.GetContactPasswords, deviceId);

                    response = controller.Select(paramList.Query, paramList.ParametersArray, AddressBookConverter.GetContactPasswords);
                }
                else//if contactIds.Count() > MaximumParametersNumber (see BaseUnlimitedHelper.cs)
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(controller);

                    var variableList = contactIds.Select(x => new { contactId = x });

                    // The helper is told which token in GetContactPasswords stands for the id
                    // list.
                    var query = unlimitedHelper.GetSelectUnlimitedQuery(variableList, this.queryProvider.GetContactPasswords, "@contactIds");

                    IDbDataParameter[] parametersArray = AddressBookDbParamsHelper.DeviceParam(controller, deviceId);

                    response = controller.Select(query, parametersArray, AddressBookConverter.GetContactPasswords);
                }
            }
            return response;
        }

        /// <summary>
        /// Reads contacts of every device with no device filter, over its own connection.
        /// </summary>
        public IEnumerable<DeviceContacts> GetAllContacts()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.Select(this.queryProvider.GetAllContacts, AddressBookConverter.GetAllContacts);
            }
        }

        /// <summary>
        /// Writes contacts in multi-row batches inside one transaction. The batch size is the
        /// engine's parameter limit divided, as an integer, by the parameters one contact needs, so
        /// no statement goes over the limit. For example, a limit of 1000 and 34 parameters per
        /// contact gives batches of 29, so 70 contacts run as 29, 29 and 12.
        /// </summary>
        private void AddContacts(string deviceId, IEnumerable<PersonalAddressValue> contacts, IDbController dbController)
        {
            dbController.BeginTransaction();

            var contactsList = contacts.ToList();

            // Only the count is used, so an empty device id is enough; the first contact stands
            // for all, because every row needs the same parameters.
            var numeberOfParamsInQuery = AddressBookDbParamsHelper.ContactParameters(dbController, string.Empty, contactsList.FirstOrDefault()).Count;

            // Firebird has its own batch-insert limit; every other engine uses the general one.
            var maxParams = dbController.GetDatabaseName() == DatabaseName.FIREBIRD
                ? BaseUnlimitedHelper.BatchInsertMaximumParametersNumberFirebird : BaseUnlimitedHelper.MaximumParametersNumberValue;

            foreach (var batchContacts in contactsList.Batch(maxParams / numeberOfParamsInQuery).Select(b => b.ToArray()))
            {
                var contactsBatchList = batchContacts.ToList();

                // The query is generated for exactly this batch's row count, so a shorter last
                // batch gets a statement that matches it.
                var query = this.queryProvider.GetAddContactsQueryWithParams(contactsBatchList.Count());

                var parameters = AddressBookDbParamsHelper.AddContactsParameters(dbController, deviceId, contactsBatchList.ToList());

                dbController.ExecuteNonQuery(query, parameters);
            }

            dbController.Commit();
        }

        public IEnumerable<GroupAddressValue> GetGroups(string deviceId, IDbController dbController)
        {
            var paramArray = AddressBookDbParamsHelper.DeviceParam(dbController, deviceId);

            return dbController.Select(this.queryProvider.GetGroups, paramArray, AddressBookConverter.GetGroups);
        }

        public IEnumerable<DeviceGroups> GetAllGroups()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return controller.Select(this.queryProvider.GetAllGroups, AddressBookConverter.GetAllGroups);
            }
        }
        /// <summary>
        /// Batches groups the same way AddContacts batches contacts. For example, a limit of 1000
        /// and 9 parameters per group gives batches of 111.
        /// </summary>
        private void AddGroups(string deviceId, IEnumerable<GroupAddressValue> groups, IDbController dbController)
        {
            dbController.BeginTransaction();

            var groupsList = groups.ToList();

            var numberOfParamsInQuery = AddressBookDbParamsHelper.GroupParameters(dbController, string.Empty, groupsList.FirstOrDefault()).Count();

            var maxParams = dbController.GetDatabaseName() == DatabaseName.FIREBIRD
                ? BaseUnlimitedHelper.BatchInsertMaximumParametersNumberFirebird : BaseUnlimitedHelper.MaximumParametersNumberValue;

            foreach (var batchGroups in groupsList.Batch(maxParams / numberOfParamsInQuery).Select(b => b.ToArray()))
            {
                var groupsBatchList = batchGroups.ToList();

                var query = this.queryProvider.GetAddGroupsQueryWithParams(groupsBatchList.Count());

                var parameters = AddressBookDbParamsHelper.AddGroupsParameters(dbController, deviceId, groupsBatchList.ToList());

                dbController.ExecuteNonQuery(query, parameters);
            }

            dbController.Commit();
        }

        #endregion Private Methods
    }
}
