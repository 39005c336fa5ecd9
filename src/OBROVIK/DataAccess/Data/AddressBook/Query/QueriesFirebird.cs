/*
 * Holds the Firebird dialect of most of the address book SQL, with double-quoted identifiers, plus
 * two builders that wrap multi-row contact and group inserts in an EXECUTE BLOCK. Each builder
 * starts from a header containing the literal @params. It appends one SELECT … FROM RDB$DATABASE
 * row per item, joined by UNION ALL, and collects a matching input declaration for each value.
 * Only after the loop does it replace @params with those declarations and close the block with
 * end. As in the SQL Server builders, per-row names are numbered from 1 and one device_id is
 * shared by every row.
 */
using System;
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.AddressBook.Query
{
    internal class QueriesFirebird
    {
        #region Keys

        /// <summary>
        /// Identifiers are double-quoted because Firebird folds unquoted names to upper case;
        /// quoting keeps the mixed-case table and column names exactly as written.
        /// </summary>
        internal const string SelectKeys = @"SELECT * FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Like the SQL Server version, this ends after the column list and leaves the row source
        /// to be appended.
        /// </summary>
        internal const string InsertKeys = @"INSERT INTO ""AddressBookOneTouchKey""
                                                            (""device_id""
                                                            ,""key_id""
                                                            ,""display_name""
                                                            ,""address_id""
                                                            ,""address_type"") ";

        internal const string DeleteKeys = @"DELETE FROM ""AddressBookOneTouchKey"" WHERE ""device_id"" = @deviceId";

        #endregion

        #region Contact

        internal const string DeleteContacts = @"DELETE FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";

        #endregion

        #region Contact

        internal const string GetContact = @"SELECT * FROM ""AddressBookContact""
                                                    WHERE ""device_id"" = @deviceId
                                                    AND ""contact_id""= @contactId";

        internal const string GetGroup = @"SELECT * FROM ""AddressBookGroup""
                                                  WHERE ""device_id"" = @deviceId
                                                  AND ""group_id""= @groupId";


        internal const string GetContacts = @"SELECT * FROM ""AddressBookContact"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Has no device filter: it returns these eight columns for every contact in the table.
        /// </summary>
        internal const string GetAllContacts = @"SELECT ""device_id"",
                                                       ""contact_id"" ,
                                                       ""display_name"" ,
                                                       ""mail_address"" ,
                                                       ""smb_host_name"" ,
                                                       ""ftp_host_name"" ,
                                                       ""fax_number"" ,
                                                       ""inet_fax_address""
                                                FROM ""AddressBookContact"" ";


        internal const string GetGroups = @"SELECT * FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";


        internal const string GetAllGroups = @"SELECT * FROM ""AddressBookGroup"" ";





        #endregion

        #region Commands

        internal const string AddContacts =
                                              @"execute block (@params)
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

        internal const string AddGroups =
                                              @"execute block (@params)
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
        /// Produces a single EXECUTE BLOCK that inserts contactsCount contacts through one INSERT …
        /// SELECT. For 2, the body reads INSERT INTO "AddressBookContact" (…) SELECT
        /// :device_id,:contact_id1,…,:inet_fax_data_size1 FROM RDB$DATABASE UNION ALL SELECT
        /// :device_id,:contact_id2,… FROM RDB$DATABASE; end. Its input list declares device_id once
        /// and 33 numbered inputs per row. A negative count makes Enumerable.Range throw
        /// ArgumentOutOfRangeException. With zero, no SELECT and no semicolon are appended, so the
        /// INSERT is followed directly by end.
        /// </summary>
        internal static string AddContactsQueryWithParams(int contactsCount)
        {
            StringBuilder queriesSB = new StringBuilder(QueriesFirebird.AddContacts);
            // Input declarations take the form name type = @name. The caller binds @device_id and
            // the numbered @ parameters, and inside the block the same names are read with a colon
            // prefix. device_id is declared once, outside the loop, so all rows share one device.
            StringBuilder paramsTable = new StringBuilder("device_id varchar(64) = @device_id");

            foreach (var val in Enumerable.Range(1, contactsCount))
            {
                queriesSB.Append("SELECT ");
                queriesSB.Append($":device_id,");
                queriesSB.Append($":contact_id{val},");
                queriesSB.Append($":display_name{val},");
                queriesSB.Append($":send_keisyou{val},");
                queriesSB.Append($":display_name_kana{val},");
                queriesSB.Append($":mail_address{val},");
                queriesSB.Append($":send_corp_name{val},");
                queriesSB.Append($":send_post_name{val},");
                queriesSB.Append($":send_addr_name{val},");
                queriesSB.Append($":smb_host_name{val},");
                queriesSB.Append($":smb_path{val},");
                queriesSB.Append($":smb_login_name{val},");
                queriesSB.Append($":smb_login_passwd{val},");
                queriesSB.Append($":smb_port{val},");
                queriesSB.Append($":ftp_path{val},");
                queriesSB.Append($":ftp_host_name{val},");
                queriesSB.Append($":ftp_login_name{val},");
                queriesSB.Append($":ftp_login_passwd{val},");
                queriesSB.Append($":ftp_port{val},");
                queriesSB.Append($":fax_number{val},");
                queriesSB.Append($":fax_subaddress{val},");
                queriesSB.Append($":fax_password{val},");
                queriesSB.Append($":fax_comm_speed{val},");
                queriesSB.Append($":fax_ecm{val},");
                queriesSB.Append($":fax_encrypt_key_number{val},");
                queriesSB.Append($":fax_encryption{val},");
                queriesSB.Append($":fax_encrypt_box_enabled{val},");
                queriesSB.Append($":fax_encrypt_box_id{val},");
                queriesSB.Append($":inet_fax_address{val},");
                queriesSB.Append($":inet_fax_mode{val},");
                queriesSB.Append($":inet_fax_resolution{val},");
                queriesSB.Append($":inet_fax_file_type{val},");
                queriesSB.Append($":inet_fax_send_mode_type{val},");
                queriesSB.Append($":inet_fax_data_size{val}");
                // RDB$DATABASE is Firebird's one-row system table, so each SELECT yields exactly
                // one row of bound values.
                queriesSB.Append($" FROM RDB$DATABASE");
                // UNION ALL keeps duplicates, so two identical rows are both inserted. The row
                // whose number equals contactsCount ends the INSERT with the semicolon the block
                // needs before end.
                queriesSB.Append(val == contactsCount ? "; " : " UNION ALL ");
                // Declared types and lengths must fit both the columns and the values the caller
                // binds, and must stay in step with the SELECT list above. Adding a column means
                // adding it to the header, the SELECT list and this declaration list, with the
                // same {n} suffix.
                paramsTable.Append($@", contact_id{val} INTEGER = @contact_id{val}
                                    , display_name{val} varchar(64) = @display_name{val}
                                    , send_keisyou{val} INTEGER = @send_keisyou{val}
                                    , display_name_kana{val} varchar(64) = @display_name_kana{val}
                                    , mail_address{val} varchar(128) = @mail_address{val}
                                    , send_corp_name{val} varchar(64) = @send_corp_name{val}
                                    , send_post_name{val} varchar(64) = @send_post_name{val}
                                    , send_addr_name{val} varchar(64) = @send_addr_name{val}
                                    , smb_host_name{val} varchar(64) = @smb_host_name{val}
                                    , smb_path{val} varchar(128) = @smb_path{val}
                                    , smb_login_name{val} varchar(64) = @smb_login_name{val}
                                    , smb_login_passwd{val} varchar(64) = @smb_login_passwd{val}
                                    , smb_port{val} INTEGER = @smb_port{val}
                                    , ftp_path{val} varchar(128) = @ftp_path{val}
                                    , ftp_host_name{val} varchar(64) = @ftp_host_name{val}
                                    , ftp_login_name{val} varchar(64) = @ftp_login_name{val}
                                    , ftp_login_passwd{val} varchar(64) = @ftp_login_passwd{val}
                                    , ftp_port{val} INTEGER = @ftp_port{val}
                                    , fax_number{val} varchar(64) = @fax_number{val}
                                    , fax_subaddress{val} varchar(64) = @fax_subaddress{val}
                                    , fax_password{val} varchar(64) = @fax_password{val}
                                    , fax_comm_speed{val} INTEGER = @fax_comm_speed{val}
                                    , fax_ecm{val} INTEGER = @fax_ecm{val}
                                    , fax_encrypt_key_number{val} INTEGER = @fax_encrypt_key_number{val}
                                    , fax_encryption{val} INTEGER = @fax_encryption{val}
                                    , fax_encrypt_box_enabled{val} INTEGER = @fax_encrypt_box_enabled{val}
                                    , fax_encrypt_box_id{val} varchar(64) = @fax_encrypt_box_id{val}
                                    , inet_fax_address{val} varchar(64) = @inet_fax_address{val}
                                    , inet_fax_mode{val} INTEGER = @inet_fax_mode{val}
                                    , inet_fax_resolution{val} INTEGER = @inet_fax_resolution{val}
                                    , inet_fax_file_type{val} INTEGER = @inet_fax_file_type{val}
                                    , inet_fax_send_mode_type{val} INTEGER = @inet_fax_send_mode_type{val}
                                    , inet_fax_data_size{val} INTEGER = @inet_fax_data_size{val}");
            }

            // Replace runs after the loop because the declaration list is complete only then. It
            // rewrites every occurrence of @params; the header holds the only one, since the
            // appended rows use colon names.
            queriesSB.Replace("@params", paramsTable.ToString());
            // Closes the begin opened in the header; the last row's semicolon has already ended
            // the INSERT.
            queriesSB.Append("end");
            return queriesSB.ToString();
        }

        /// <summary>
        /// Uses the same EXECUTE BLOCK scheme as AddContactsQueryWithParams, for groups. For 1, the
        /// body is SELECT
        /// :device_id,:group_id1,:display_name1,:display_name_kana1,:id_ftp1,:id_smb1,:id_fax1,:id_mail1,:id_ifax1
        /// FROM RDB$DATABASE; end, with device_id plus eight numbered input declarations. Zero and
        /// negative counts behave as in the contact builder.
        /// </summary>
        internal static string GetGroupsQuery(int groupsCount)
        {
            StringBuilder queriesSB = new StringBuilder(QueriesFirebird.AddGroups);
            StringBuilder paramsTable = new StringBuilder("device_id varchar(64) = @device_id");

            foreach (var val in Enumerable.Range(1, groupsCount))
            {
                queriesSB.Append("SELECT ");
                queriesSB.Append($":device_id,");
                queriesSB.Append($":group_id{val},");
                queriesSB.Append($":display_name{val},");
                queriesSB.Append($":display_name_kana{val},");
                queriesSB.Append($":id_ftp{val},");
                queriesSB.Append($":id_smb{val},");
                queriesSB.Append($":id_fax{val},");
                queriesSB.Append($":id_mail{val},");
                queriesSB.Append($":id_ifax{val}");
                queriesSB.Append($" FROM RDB$DATABASE");
                queriesSB.Append(val == groupsCount ? "; " : " UNION ALL ");

                // The five id_ inputs are declared as BLOB(80), unlike the varchar and INTEGER
                // inputs of the contact builder. Their declared types must stay compatible with
                // the id_ columns of AddressBookGroup.
                paramsTable.Append($@", group_id{val} INTEGER = @group_id{val}
                                    , display_name{val} varchar(64) = @display_name{val}
                                    , display_name_kana{val} varchar(64) = @display_name_kana{val}
                                    , id_ftp{val} BLOB(80) = @id_ftp{val}
                                    , id_smb{val} BLOB(80) = @id_smb{val}
                                    , id_fax{val} BLOB(80) = @id_fax{val}
                                    , id_mail{val} BLOB(80) = @id_mail{val}
                                    , id_ifax{val} BLOB(80) = @id_ifax{val}");
            }

            queriesSB.Replace("@params", paramsTable.ToString());
            queriesSB.Append("end");
            return queriesSB.ToString();
        }

        #endregion

        #region Delete

        /// <summary>
        /// A static field rather than a constant, like its SQL Server counterpart; it removes every
        /// group of one device.
        /// </summary>
        public static string DeleteGroups = @"DELETE FROM ""AddressBookGroup"" WHERE ""device_id"" = @deviceId";

        #endregion

        #region Contact Passwords

        internal const string GetContactPasswords = @"Select ""smb_login_passwd"", 
                                                            ""ftp_login_passwd"", 
                                                            ""fax_password"",
                                                            ""contact_id"" 
                                                            FROM ""AddressBookContact""
                                                            WHERE ""device_id"" = @deviceId 
                                                            AND  ""contact_id"" IN (@contactIds)";

        #endregion

        #region Types

        /// <summary>
        /// The Firebird type name given where the SQL Server class gives VARCHAR(MAX): a
        /// text-subtype BLOB, which has no declared length.
        /// </summary>
        internal const string GetVarcharMax = "BLOB SUB_TYPE TEXT";

        #endregion
    }
}
