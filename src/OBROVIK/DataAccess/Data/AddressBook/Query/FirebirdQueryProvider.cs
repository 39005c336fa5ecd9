/*
 * Supplies the Firebird SQL text for the address book data access: per-device selects and deletes,
 * insert prefixes that callers finish with a VALUES clause, and EXECUTE BLOCK openings for batch
 * inserts. It covers the AddressBookContact, AddressBookGroup, AddressBookOneTouchKey and
 * FaxEncryptionKeys tables. Every identifier is double-quoted, which makes it case-sensitive in
 * Firebird, so names must match the table definitions exactly. Per-device statements filter on
 * @deviceId. Some texts and both batch builders come from the QueriesFirebird and Queries classes
 * instead of being written here.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.AddressBook.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region Properties

        public override string AddContacts => @"execute block (@params)
                                              as
                                              begin
                                              INSERT INTO ""AddressBookContact""
                                                    (""device_id"",						
                                                     ""contact_id"",				
                                                     ""display_name"",					
                                                     ""send_keisyou"",					
                                                     ""display_name_kana"",				
                                                     ""mail_address"",					
                                                     ""send_corp_name"",				
                                                     ""send_post_name"",				
                                                     ""send_addr_name"",				
                                                     ""smb_host_name"",					
                                                     ""smb_path"",						
                                                     ""smb_login_name"",				
                                                     ""smb_login_passwd"",				
                                                     ""smb_port"",						
                                                     ""ftp_path"",					
                                                     ""ftp_host_name"",					
                                                     ""ftp_login_name"",				
                                                     ""ftp_login_passwd"",				
                                                     ""ftp_port"",						
                                                     ""fax_number"",				
                                                     ""fax_subaddress"",				
                                                     ""fax_password"",				
                                                     ""fax_comm_speed"",				
                                                     ""fax_ecm"",						
                                                     ""fax_encrypt_key_number"",		
                                                     ""fax_encryption"",				
                                                     ""fax_encrypt_box_enabled"",		
                                                     ""fax_encrypt_box_id"",			
                                                     ""inet_fax_address"",				
                                                     ""inet_fax_mode"",				
                                                     ""inet_fax_resolution"",			
                                                     ""inet_fax_file_type"",			
                                                     ""inet_fax_send_mode_type"",		
                                                     ""inet_fax_data_size"") ";

        /// <summary>
        /// Gives groups the same open-ended EXECUTE BLOCK prefix, with nine columns ending at
        /// id_ifax.
        /// </summary>
        public override string AddGroups => @"execute block (@params)
                                              as
                                              begin
                                            INSERT INTO ""AddressBookGroup""
                                                        (""device_id"",						
                                                        ""group_id"",
                                                        ""display_name"",
                                                        ""display_name_kana"",
                                                        ""id_ftp"", 	
                                                        ""id_smb"", 	
                                                        ""id_fax"", 	
                                                        ""id_mail"",
                                                        ""id_ifax"") ";

        /// <summary>
        /// Removes every contact of one device; RefreshAddressBook runs it before reinserting.
        /// </summary>
        public override string DeleteContacts => @"DELETE FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Taken from QueriesFirebird rather than written inline, and DeleteFaxEncryptionKeys below
        /// comes from Queries.
        /// </summary>
        public override string DeleteGroups => QueriesFirebird.DeleteGroups;

        public override string DeleteKeys => @"DELETE FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Returns only the number column, which the converter turns into the list of ints.
        /// </summary>
        public override string SelectFaxEncryptionKeys => @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        public override string InsertFaxEncryptionKeys => @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";

        public override string DeleteFaxEncryptionKeys => Queries.DeleteFaxEncryptionKeys;

        /// <summary>
        /// Has no device filter: it lists the contacts of every device, keeps device_id to tell
        /// them apart, and selects only name and destination columns, so passwords, ports and paths
        /// are not returned.
        /// </summary>
        public override string GetAllContacts => @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""inet_fax_address""
                                                FROM ""AddressBookContact"" ";

        /// <summary>
        /// Returns all columns of every device's groups.
        /// </summary>
        public override string GetAllGroups => @"SELECT * FROM ""AddressBookGroup"" ";

        /// <summary>
        /// Narrows to a single contact by both device id and contact id, so both parameters must be
        /// bound.
        /// </summary>
        public override string GetContact => @"SELECT * FROM ""AddressBookContact""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id""= @contactId";

        /// <summary>
        /// SELECT * passes every column to AddressBookConverter.GetContacts, so column changes
        /// reach the converter directly.
        /// </summary>
        public override string GetContacts => @"SELECT * FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";

        public override string GetGroup => @"SELECT * FROM ""AddressBookGroup""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id""= @groupId";

        public override string GetGroups => @"SELECT * FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// The column order must line up with the placeholders AddOneTouchKeys appends: deviceId,
        /// keyId, displayName, addressId, addressType.
        /// </summary>
        public override string InsertKeys => @"INSERT INTO ""AddressBookOneTouchKey""
                                                            (""device_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""address_id""
                                                            ,""address_type"") ";

        /// <summary>
        /// Firebird's unbounded text column type, returned where another engine would use a
        /// max-length varchar.
        /// </summary>
        public override string GetVarcharMax => "BLOB SUB_TYPE TEXT";

        public override string SelectKeys => @"SELECT * FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";

        public override string GetContactPasswords => @"Select ""smb_login_passwd"", 
                                                            ""ftp_login_passwd"", 
                                                            ""fax_password"",
                                                            ""contact_id"" 
                                                            FROM ""AddressBookContact""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND  ""contact_id"" IN (@contactIds)";

        #endregion Properties

        /// <summary>
        /// Builds the full batch insert text for the given row count; AddContacts calls it once per
        /// batch with that batch's size.
        /// </summary>
        public override string GetAddContactsQueryWithParams(int contactsCount)
        {
            return QueriesFirebird.AddContactsQueryWithParams(contactsCount);
        }

        /// <summary>
        /// Delegates to QueriesFirebird.GetGroupsQuery; AddGroups calls it once per batch with that
        /// batch's size.
        /// </summary>
        public override string GetAddGroupsQueryWithParams(int groupsCount)
        {
            return QueriesFirebird.GetGroupsQuery(groupsCount);
        }
    }
}
