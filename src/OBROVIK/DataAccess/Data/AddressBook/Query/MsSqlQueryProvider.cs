using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.AddressBook.Query
{
    /// <summary>
    /// Provides MsSql queries
    /// </summary>
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// Query for select keys
        /// </summary>
        public override string SelectKeys { get => @"SELECT * FROM AddressBookOneTouchKey  
                                                            WHERE [device_id] = @deviceId"; }

        /// <summary>
        /// Query for insert keys
        /// </summary>
        public override string InsertKeys { get => @"INSERT INTO AddressBookOneTouchKey            
                                                            ([device_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[address_id]
                                                            ,[address_type]) "; }

        /// <summary>
        /// Query for delete keys
        /// </summary>
        public override string DeleteKeys { get => @"DELETE FROM AddressBookOneTouchKey            
                                                            WHERE [device_id] = @deviceId"; }

        /// <summary>
        /// Query for delelte contacts
        /// </summary>
        public override string DeleteContacts { get => @"DELETE  FROM [AddressBookContact]
                                                 WHERE   [device_id] = @deviceId"; }

        /// <summary>
        /// Query for delete groups
        /// </summary>
        public override string DeleteGroups { get => Queries.DeleteGroups; }

        /// <summary>
        /// Query for select fax encription keys
        /// </summary>
        public override string SelectFaxEncryptionKeys { get => @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId"; }

        /// <summary>
        /// Query for insert fax encryption keys
        /// </summary>
        public override string InsertFaxEncryptionKeys { get => @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") "; }

        /// <summary>
        /// Query for delete fax encryption keys
        /// </summary>
        public override string DeleteFaxEncryptionKeys { get => Queries.DeleteFaxEncryptionKeys; }

        /// <summary>
        /// Query for get all contacts
        /// </summary>
        public override string GetAllContacts { get =>
                                       @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [inet_fax_address]
                                              FROM    [AddressBookContact]"; }

        /// <summary>
        /// Query for get all groups
        /// </summary>
        public override string GetAllGroups { get =>
                    @"SELECT  *
                                                     FROM    [AddressBookGroup]"; }

        /// <summary>
        /// Query for get contact
        /// </summary>
        public override string GetContact { get =>
                @"SELECT  *
                                                      FROM    [AddressBookContact]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id]=@contactId"; }

        /// <summary>
        /// Query for get all contacts
        /// </summary>
        public override string GetContacts { get =>
                @"SELECT  *
                                              FROM    [AddressBookContact]
                                              WHERE   [device_id] = @deviceId"; }

        /// <summary>
        /// Query for get group
        /// </summary>
        public override string GetGroup { get =>
                    @"SELECT  *
                                                    FROM    [AddressBookGroup]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id]=@groupId"; }

        /// <summary>
        /// Query for get all groups
        /// </summary>
        public override string GetGroups { get =>
                    @"SELECT  *
                                                     FROM    [AddressBookGroup]
                                                     WHERE   [device_id] = @deviceId"; }

        /// <summary>
        /// Query for insert keys
        /// </summary>
        public override string AddContacts { get => Queries.AddContacts; }

        /// <summary>
        /// Query for add groups
        /// </summary>
        public override string AddGroups { get => Queries.AddGroups; }


        /// <summary>
        /// Add query for add contacts
        /// </summary>
        /// <param name="contactsCount">count</param>
        /// <returns></returns>
        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            // Builds a multi-row INSERT whose rows take parameters suffixed 1..contactsCount, so
            // the caller must bind @contact_id1, @display_name1 and so on for each row plus one
            // shared @device_id.
            return Queries.AddContactsQueryWithParams(contactsCount);
        }

        /// <summary>
        /// Query for add groups
        /// </summary>
        /// <param name="groupsCount">count</param>
        /// <returns></returns>
        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            // The group rows share @device_id and take @group_id1..@group_idN and the other
            // columns with the same suffix; the caller binds exactly that set.
            return Queries.GetGroupsQuery(groupsCount);
        }
        /// <summary>
        /// Get varchar max value for provider
        /// </summary>
        public override string GetVarcharMax => Queries.GetVarcharMax;

        /// <summary>
        /// Gets contact passwords query
        /// </summary>
        public override string GetContactPasswords => Queries.GetContactPasswords;

        //
        // Summary:
        //     Public constructor
        public MsSqlQueryProvider() { }
    }
}
