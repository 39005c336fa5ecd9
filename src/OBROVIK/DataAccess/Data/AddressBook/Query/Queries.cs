/*
 * Holds the SQL Server dialect of the address book SQL. It has bracket-quoted statement constants
 * for one-touch keys, contacts, groups, fax encryption keys and contact passwords, plus two
 * builders that extend the contact and group INSERT headers into multi-row VALUES lists.
 * MsSqlQueryProvider exposes several of these members through its overrides: it reads the
 * constants directly and calls the builders with a row count. Every statement takes its values
 * through named parameters. The builders number the per-row parameters from 1 and share one
 * @device_id across all rows, so the caller binds that many copies of each numbered parameter plus
 * a single device id.
 */
using System;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.AddressBook.Query
{
    internal class Queries
    {
        #region Keys

        internal const string SelectKeys = @"SELECT * FROM AddressBookOneTouchKey  
                                                            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Ends right after the column list with a trailing space and no VALUES or SELECT part.
        /// Whoever uses it appends the row source, with values in the same five-column order.
        /// </summary>
        internal const string InsertKeys = @"INSERT INTO AddressBookOneTouchKey            
                                                            ([device_id]
                                                            ,[key_id]
                                                            ,[display_name]
                                                            ,[address_id]
                                                            ,[address_type]) ";

        internal const string DeleteKeys = @"DELETE FROM AddressBookOneTouchKey            
                                                            WHERE [device_id] = @deviceId";

        #endregion

        #region Contact

        internal const string DeleteContacts = @"DELETE  FROM [AddressBookContact]
                                                 WHERE   [device_id] = @deviceId";

        #endregion

        #region FaxEncryption

        /// <summary>
        /// Unlike the rest of this class, these fax statements use double-quoted identifiers, which
        /// SQL Server reads as names only while QUOTED_IDENTIFIER is ON.
        /// </summary>
        internal const string SelectFaxEncryptionKeys = @"SELECT ""number"" FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        internal const string InsertFaxEncryptionKeys = @"INSERT INTO ""FaxEncryptionKeys""
                                                            (""device_id""
                                                            ,""number"") ";

        /// <summary>
        /// This is a static field, not a constant. MsSqlQueryProvider reads it on each access, so
        /// any assignment to it changes the delete text it returns from then on.
        /// </summary>
        public static string DeleteFaxEncryptionKeys = @"DELETE FROM ""FaxEncryptionKeys"" WHERE ""device_id"" = @deviceId";

        #endregion

        #region Contact

        internal const string GetContact = @"SELECT  *
                                                      FROM    [AddressBookContact]
                                                      WHERE   [device_id] = @deviceId
                                                              AND [contact_id]=@contactId";

        internal const string GetGroup = @"SELECT  *
                                                    FROM    [AddressBookGroup]
                                                    WHERE   [device_id] = @deviceId
                                                            AND [group_id]=@groupId";


        internal const string GetContacts = @"SELECT  *
                                              FROM    [AddressBookContact]
                                              WHERE   [device_id] = @deviceId";

        /// <summary>
        /// The only contact read with no device filter: it returns the eight listed columns of
        /// every contact of every device, whereas GetContacts returns all columns of one device.
        /// </summary>
        internal const string GetAllContacts = @"SELECT [device_id],  
                                                      [contact_id] ,
                                                      [display_name] ,
                                                      [mail_address] ,
                                                      [smb_host_name] ,
                                                      [ftp_host_name] ,
                                                      [fax_number] ,
                                                      [inet_fax_address]
                                              FROM    [AddressBookContact]";


        internal const string GetGroups = @"SELECT  *
                                                     FROM    [AddressBookGroup]
                                                     WHERE   [device_id] = @deviceId";


        internal const string GetAllGroups = @"SELECT  *
                                                     FROM    [AddressBookGroup]";





        #endregion

        #region Commands

        /// <summary>
        /// Header only: it stops at VALUES followed by a space, and AddContactsQueryWithParams
        /// appends the row tuples. The 34 columns here must stay in the same order as the
        /// parameters the builder writes; ftp_path comes before ftp_host_name, while smb_host_name
        /// comes before smb_path.
        /// </summary>
        internal const string AddContacts = @"INSERT INTO [AddressBookContact]
                                                    ([device_id],						
                                                     [contact_id],					
                                                     [display_name],					
                                                     [send_keisyou],					
                                                     [display_name_kana],				
                                                     [mail_address],					
                                                     [send_corp_name],				
                                                     [send_post_name],				
                                                     [send_addr_name],				
                                                     [smb_host_name],					
                                                     [smb_path],						
                                                     [smb_login_name],				
                                                     [smb_login_passwd],				
                                                     [smb_port],						
                                                     [ftp_path],					
                                                     [ftp_host_name],					
                                                     [ftp_login_name],				
                                                     [ftp_login_passwd],				
                                                     [ftp_port],						
                                                     [fax_number],					
                                                     [fax_subaddress],				
                                                     [fax_password],					
                                                     [fax_comm_speed],				
                                                     [fax_ecm],						
                                                     [fax_encrypt_key_number],		
                                                     [fax_encryption],				
                                                     [fax_encrypt_box_enabled],		
                                                     [fax_encrypt_box_id],			
                                                     [inet_fax_address],				
                                                     [inet_fax_mode],					
                                                     [inet_fax_resolution],			
                                                     [inet_fax_file_type],			
                                                     [inet_fax_send_mode_type],		
                                                     [inet_fax_data_size])
                                              VALUES ";

        internal const string AddGroups = @"INSERT INTO [AddressBookGroup]
                                                        ([device_id],						
                                                         [group_id],
                                                         [display_name],
                                                         [display_name_kana],	
                                                         [id_ftp], 	
                                                         [id_smb], 	
                                                         [id_fax], 	
                                                         [id_mail],
                                                         [id_ifax])
                                              VALUES ";

        internal static string AddContactsQueryWithParams(int contactsCount)
        {
            StringBuilder queriesSB = new StringBuilder(Queries.AddContacts);
            foreach (var val in Enumerable.Range(1, contactsCount))
            {
                // @device_id carries no row number, so every row of one call is inserted for the
                // same device.
                queriesSB.Append("(@device_id,");
                queriesSB.Append($"@contact_id{val},");
                queriesSB.Append($"@display_name{val},");
                queriesSB.Append($"@send_keisyou{val},");
                queriesSB.Append($"@display_name_kana{val},");
                queriesSB.Append($"@mail_address{val},");
                queriesSB.Append($"@send_corp_name{val},");
                queriesSB.Append($"@send_post_name{val},");
                queriesSB.Append($"@send_addr_name{val},");
                queriesSB.Append($"@smb_host_name{val},");
                queriesSB.Append($"@smb_path{val},");
                queriesSB.Append($"@smb_login_name{val},");
                queriesSB.Append($"@smb_login_passwd{val},");
                queriesSB.Append($"@smb_port{val},");
                queriesSB.Append($"@ftp_path{val},");
                queriesSB.Append($"@ftp_host_name{val},");
                queriesSB.Append($"@ftp_login_name{val},");
                queriesSB.Append($"@ftp_login_passwd{val},");
                queriesSB.Append($"@ftp_port{val},");
                queriesSB.Append($"@fax_number{val},");
                queriesSB.Append($"@fax_subaddress{val},");
                queriesSB.Append($"@fax_password{val},");
                queriesSB.Append($"@fax_comm_speed{val},");
                queriesSB.Append($"@fax_ecm{val},");
                queriesSB.Append($"@fax_encrypt_key_number{val},");
                queriesSB.Append($"@fax_encryption{val},");
                queriesSB.Append($"@fax_encrypt_box_enabled{val},");
                queriesSB.Append($"@fax_encrypt_box_id{val},");
                queriesSB.Append($"@inet_fax_address{val},");
                queriesSB.Append($"@inet_fax_mode{val},");
                queriesSB.Append($"@inet_fax_resolution{val},");
                queriesSB.Append($"@inet_fax_file_type{val},");
                queriesSB.Append($"@inet_fax_send_mode_type{val},");
                queriesSB.Append($"@inet_fax_data_size{val}),");
            }
            // remove last ','
            queriesSB.Length--;
            return queriesSB.ToString();
        }

        internal static string GetGroupsQuery(int groupsCount)
        {
            StringBuilder queriesSB = new StringBuilder(Queries.AddGroups);

            foreach (var val in Enumerable.Range(1, groupsCount))
            {
                queriesSB.Append($"(@device_id, @group_id{val}, @display_name{val},");
                queriesSB.Append($"@display_name_kana{val}, @id_ftp{val}, @id_smb{val},");
                queriesSB.Append($"@id_fax{val}, @id_mail{val}, @id_ifax{val}),");
            }

            // remove last ','
            queriesSB.Length--;
            return queriesSB.ToString();
        }

        #endregion

        #region Delete

        /// <summary>
        /// A static field like DeleteFaxEncryptionKeys, read by MsSqlQueryProvider.DeleteGroups on
        /// each access. It removes all groups of the device and leaves AddressBookContact
        /// untouched.
        /// </summary>
        public static string DeleteGroups = @"DELETE  FROM [AddressBookGroup]
                                              WHERE   [device_id] = @deviceId";

        #endregion

        #region Contact Passwords

        internal const string GetContactPasswords = @"Select [smb_login_passwd], 
                                                            [ftp_login_passwd], 
                                                            [fax_password],
                                                            [contact_id] 
                                                            FROM [AddressBookContact]
                                                            Where [device_id] = @deviceId 
                                                            AND  [contact_id] IN (@contactIds)";

        #endregion

        #region Types

        /// <summary>
        /// A column type name rather than a statement: SQL Server's unbounded variable-length
        /// string type, returned by MsSqlQueryProvider.GetVarcharMax.
        /// </summary>
        internal const string GetVarcharMax = "VARCHAR(MAX)";
        
        #endregion
    }
}
