/*
 * Holds the SQL text of the SCEP module as constants, written with double-quoted identifiers and
 * @-named parameters. SCEPCertificates stores certificates keyed by thumbprint, and
 * SCEPCertificatesDevice maps them to devices through cert_id and device_id. DeviceCertificates
 * records which certificate each device slot holds. Enrolment queries copy matches from
 * DeviceCertificates into the mapping table, counter queries sort certificates by expiry and
 * mapping, and challenge-password queries store and pop encrypted passwords by collection id.
 * Where @deviceIds or @scepKeys sits inside IN, one bound value matches only one id unless the
 * list is expanded before execution.
 */
namespace OBROVIK.DataAccess.Data.Scep.Query
{
    /// <summary>
    /// Queries for scep module
    /// </summary>
    public static class Queries
    {
        #region Unenroll queries
        /// <summary>
        /// Removes each certificate whose thumbprint appears as a cert_id in the mapping table,
        /// meaning it is mapped to at least one device; unmapped certificates stay. The mapping
        /// rows themselves are not touched by this statement.
        /// </summary>
        internal const string UnenrollAllCertificates = @"DELETE FROM ""SCEPCertificates"" 
                WHERE ""thumbprint"" IN (SELECT ""cert_id"" FROM ""SCEPCertificatesDevice"")";

        /// <summary>
        /// Deletes every mapping row of one device but keeps the certificates, so a certificate
        /// whose last mapping goes here becomes unmapped.
        /// </summary>
        internal const string UnenrollCertificatesUsedOnDevice = @"DELETE FROM ""SCEPCertificatesDevice""
                WHERE ""device_id"" = @device_id";

        internal const string UpdateMapping = @"UPDATE ""SCEPCertificatesDevice""
                SET ""cert_id"" = @currentThumbprint
            WHERE ""device_id"" = @device_id and ""cert_id"" = @previousThumbprint";

        /// <summary>
        /// The EXISTS subquery is linked to the outer row, so only the device's mappings of expired
        /// certificates are deleted.
        /// </summary>
        internal const string DeleteExpiredCertificatesUsedOnDevice =
            @"DELETE FROM ""SCEPCertificatesDevice""
	           WHERE ""device_id"" = @device_id 
                AND EXISTS(
                        SELECT *      
                        FROM   ""SCEPCertificates""
	                        WHERE ""thumbprint"" = ""SCEPCertificatesDevice"".""cert_id""
	                        AND ""expiration_date"" < @datetime_now_utc)";

        /// <summary>
        /// Removes certificates that are expired or have no mapping; an unmapped certificate gets a
        /// NULL cert_id from the LEFT JOIN. Example: A expired and mapped, B valid and unmapped, C
        /// valid and mapped gives A and B deleted, C kept. Mapping rows are not touched here.
        /// </summary>
        internal const string DeleteExpiredCertificates =
            @"DELETE FROM ""SCEPCertificates""
	           WHERE ""thumbprint"" IN (
                        SELECT ""thumbprint"" FROM ""SCEPCertificates"" ""sc""
                        LEFT JOIN ""SCEPCertificatesDevice"" ""scd""
	                        ON ""sc"".""thumbprint"" = ""scd"".""cert_id""
	                        WHERE ""scd"".""cert_id"" IS NULL OR
                            ""sc"".""expiration_date"" < @datetime_now_utc)";
        #endregion

        #region Import queries
        /// <summary>
        /// The stored thumbprint is later compared for equality with cert_id and with
        /// DeviceCertificates.thumbprint, so it must be written in the same form for those joins to
        /// match.
        /// </summary>
        internal const string InsertCertificate = @"INSERT INTO ""SCEPCertificates""(""thumbprint"", ""serial_number"", ""subject"", ""expiration_date"", ""content"", ""password_hash"")
                    VALUES(@thumbprint, @serial_number, @subject, @expiration_date, @content, @password_hash)";

        /// <summary>
        /// SELECT * makes the returned columns follow the table definition; an unknown thumbprint
        /// yields zero rows.
        /// </summary>
        internal const string SelectCertificate = @"SELECT *
            FROM ""SCEPCertificates""
            WHERE ""thumbprint"" = @thumbprint";
        #endregion
        #region GetCounters queries

        internal const string SelectScepCounters = @"  SELECT 
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NOT NULL THEN ""s"".""thumbprint"" END)) AS ""Active"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" > @datetime_now_utc AND ""sd"".""device_id"" IS NULL THEN ""s"".""thumbprint"" END)) AS ""Inactive"",
                    COUNT(DISTINCT(CASE WHEN ""expiration_date"" <= @datetime_now_utc THEN ""s"".""thumbprint"" END)) AS ""Expired"",
                    COUNT(DISTINCT(""thumbprint"")) AS ""Total""
                FROM ""SCEPCertificates"" ""s""
	                LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
		                ON ""cert_id"" = ""thumbprint"";";

        /// <summary>
        /// Expiry is compared with the database's CURRENT_TIMESTAMP rather than a bound value.
        /// Counts are over joined rows rather than distinct thumbprints, so a certificate mapped to
        /// two listed devices counts twice. IIF returns NULL outside its condition, and COUNT skips
        /// NULLs.
        /// </summary>
        internal const string SelectScepCountersForDevices = @"SELECT
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NOT NULL, 1, NULL)) AS ""Active"",
                COUNT(IIF(""expiration_date"" > CURRENT_TIMESTAMP AND ""device_id"" IS NULL, 1, NULL)) AS ""Inactive"",
                COUNT(IIF(""expiration_date"" <= CURRENT_TIMESTAMP, 1, NULL)) AS ""Expired"",
                COUNT(*) AS ""Total""
            FROM ""SCEPCertificates""
            LEFT JOIN ""SCEPCertificatesDevice"" ""sd""
	            ON ""cert_id"" = ""thumbprint""
            WHERE ""device_id"" IN (@deviceIds)";
        #endregion

        /// <summary>
        /// Counts mapping rows for the listed devices; any result above zero means at least one of
        /// them has a mapping.
        /// </summary>
        internal const string ScepCertificatesNumberUsedOnDevices = @"SELECT COUNT(*)
              FROM ""SCEPCertificatesDevice""
              WHERE ""device_id"" IN (@deviceIds);";

        #region RENEW
        /// <summary>
        /// The INNER JOIN returns only certificates mapped to the device, one row per mapping, with
        /// device_id taken from the mapping table alongside the certificate columns.
        /// </summary>
        internal const string SelectDeviceEnrolledCertificates = @"SELECT ""device_id""
		,""subject""
		,""serial_number""
		,""content""
		,""expiration_date""
		,""password_hash""
		,""thumbprint""
	        FROM ""SCEPCertificates"" ""s""
	            INNER JOIN ""SCEPCertificatesDevice"" ""cd""
		            ON ""cert_id"" = ""thumbprint"" 
	        WHERE ""device_id"" = @device_id";

        /// <summary>
        /// Uses the same projection as SelectDeviceEnrolledCertificates, narrowed to one
        /// thumbprint; no row comes back when that certificate is not mapped to the device.
        /// </summary>
        internal const string SelectDeviceEnrolledCertificate = @"SELECT ""device_id""
		,""subject""
		,""serial_number""
		,""content""
		,""expiration_date""
		,""password_hash""
		,""thumbprint""
	        FROM ""SCEPCertificates"" ""s""
	            INNER JOIN ""SCEPCertificatesDevice"" ""cd""
		            ON ""cert_id"" = ""thumbprint"" 
	        WHERE ""device_id"" = @device_id
			    AND ""thumbprint"" = @thumbprint";
        #endregion

        #region EST queries
        /// <summary>
        /// Maps every device slot whose thumbprint is a known SCEP certificate. NOT EXISTS skips
        /// device and certificate pairs already in the mapping table, so re-running adds nothing
        /// for them. The INSERT has no column list, so the SELECT order (device_id, thumbprint)
        /// must match the table's column order. Expiry is not checked.
        /// </summary>
        internal const string EnrollAllDevices = @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        internal const string EnrollDevices = @"INSERT INTO ""SCEPCertificatesDevice""
	            SELECT ""device_id"", ""s"".""thumbprint""
	            FROM ""SCEPCertificates"" ""s"" 
	                INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
                and ""device_id"" IN (@deviceIds)
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")";

        /// <summary>
        /// UNION, unlike UNION ALL, returns each device id once even when it comes from both
        /// branches or from several slots.
        /// </summary>
        internal const string SelectEnrolledDevices = @" SELECT ""device_id""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    UNION
                SELECT ""device_id""
                FROM ""SCEPCertificatesDevice""";

        internal const string SelectEnrolledCertificates = @"   SELECT ""certificate_number""
		            ,""assigned_protocols""
		            ,""thumbprint""
		            ,""content""
                    ,null AS ""password_hash""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
                    AND ""device_id"" = @device_id
              UNION
              SELECT ""dc"".""certificate_number""
		            ,""dc"".""assigned_protocols""
		            ,""dc"".""thumbprint""
		            ,""s"".""content""
                    ,""s"".""password_hash""
				  FROM ""DeviceCertificates"" AS ""dc""
					INNER JOIN ""SCEPCertificatesDevice"" AS ""cd""
						ON ""dc"".""thumbprint"" = ""cd"".""cert_id""
						AND ""dc"".""device_id"" = ""cd"".""device_id""
					INNER JOIN ""SCEPCertificates"" AS ""s""
						ON ""s"".""thumbprint"" = ""cd"".""cert_id""
               WHERE ""dc"".""device_id"" = @device_id";

        /// <summary>
        /// Both branches return (device_id, thumbprint) pairs, and UNION keeps each pair once. The
        /// second branch keeps a slot only when its certificate is mapped to the same device and
        /// exists in SCEPCertificates.
        /// </summary>
        internal const string GetAllEnrolled = @"SELECT ""device_id""
		            ,""thumbprint""
                FROM ""DeviceCertificates""
                WHERE ""thumbprint"" = @thumbprint
              UNION
              SELECT ""dc"".""device_id""
		            ,""dc"".""thumbprint""
		        FROM ""DeviceCertificates"" AS ""dc""
				INNER JOIN ""SCEPCertificatesDevice"" AS ""cd""
				    ON ""dc"".""thumbprint"" = ""cd"".""cert_id""
				    AND ""dc"".""device_id"" = ""cd"".""device_id""
			    INNER JOIN ""SCEPCertificates"" AS ""s""
				    ON ""s"".""thumbprint"" = ""cd"".""cert_id""";

        /// <summary>
        /// Joining on both thumbprint and device_id keeps a slot only when its certificate is
        /// mapped to this very device; a mapping of the same certificate elsewhere does not count.
        /// </summary>
        internal const string SelectEnrolledSlots = @"SELECT ""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificatesDevice"" AS ""scd""
                    ON ""dc"".""thumbprint"" = ""scd"".""cert_id""
	                AND ""dc"".""device_id"" = ""scd"".""device_id""
                WHERE ""dc"".""device_id"" = @device_id";
        #endregion

        #region Challenge password queries
        /// <summary>
        /// Writes one row per password. Several rows share a collection_id, which the pop and
        /// collection queries use to address the group.
        /// </summary>
        internal const string InsertChallengePasswords = @"INSERT INTO ""SCEPChallengePasswords""(""collection_id"",""encr_password"")
                VALUES(@collection_id,@encr_password)";

        internal const string PopSingleChallEncrPassMsSql = @"DECLARE @table TABLE([encr_password] VARCHAR(128)) 
DELETE TOP(1) FROM[ndmdb].[dbo].[SCEPChallengePasswords]
        OUTPUT DELETED.[encr_password]
        INTO @table
        WHERE[collection_id]= @collection_id

SELECT @encr_password = [encr_password] FROM @table";

        /// <summary>
        /// ROWS(1) limits the delete to one row of the collection, and RETURNING hands back that
        /// row's password, so reading and removing happen in one statement. An empty collection
        /// returns nothing.
        /// </summary>
        internal const string PopSingleChallEncrPassFirebird = @"DELETE FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id 
            ROWS(1)
          RETURNING ""encr_password""";

        /// <summary>
        /// Reads the whole collection without removing any row, unlike the pop queries.
        /// </summary>
        internal const string SelectChallPassCollection = @"SELECT ""encr_password"" FROM ""SCEPChallengePasswords""
          WHERE ""collection_id""=@collection_id";
        #endregion

        /// <summary>
        /// The LEFT JOINs keep the row for an existing device even without base-info or network
        /// rows, leaving those columns NULL; no row at all means the device id is unknown.
        /// </summary>
        internal const string SelectDeviceCsrInfo = @"SELECT ""host_name""
                    ,""ip_address""
                    ,""ipv4_domain_name""
                    ,""ipv6_domain_name""
                    ,""mac_address""
            FROM ""Device"" ""d"" 		
            	LEFT JOIN ""DeviceBaseInfo"" ""dbi"" ON ""dbi"".""device_id"" = ""d"".""device_id"" 
	            LEFT JOIN ""DeviceNetwork"" ""dn"" ON ""dn"".""device_id"" = ""d"".""device_id""
            WHERE ""d"".""device_id"" = @device_id";

        /// <summary>
        /// DISTINCT counts each device once, however many certificates are mapped to it.
        /// </summary>
        internal const string SelectEnrolledDevicesCount = @"SELECT COUNT(DISTINCT ""device_id"") as ""count""
                FROM ""SCEPCertificatesDevice""";

        internal const string CleanScepConfiguration = @"DELETE FROM ""Configuration"" 
                WHERE ""key"" IN (@scepKeys)";

        #region Auto-Enroll
        /// <summary>
        /// Works as an anti-join: it LEFT JOINs the mapping table on device and thumbprint and
        /// keeps rows with no match. The result is each device slot holding a known SCEP
        /// certificate not yet mapped for that device. Expiry is not filtered.
        /// </summary>
        internal const string SelectSlotsToBeEnrolled = @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""scd"".""device_id"" IS NULL";
        #endregion

        /// <summary>
        /// Counts every stored certificate, whether expired or mapped or not.
        /// </summary>
        internal const string GetTotalAmountOfCertificates = @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates""";

        /// <summary>
        /// Requiring a non-NULL cert_id makes the LEFT JOIN act as an inner join. COUNT(*) then
        /// counts joined rows, one per mapping of an unexpired certificate.
        /// </summary>
        internal const string GetTotalAmountOfActiveCertificates = @"SELECT COUNT(*) AS ""count"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""scd"".""cert_id"" IS NOT NULL AND 
              ""sc"".""expiration_date"" > CURRENT_TIMESTAMP";

        #region Enroll
        internal const string SelectDevicesSlotsToBeEnrolled = @"SELECT ""dc"".""device_id""
	                ,""dc"".""certificate_number""
                FROM ""DeviceCertificates"" AS ""dc""
                INNER JOIN ""SCEPCertificates"" AS ""sc""
                ON ""dc"".""thumbprint"" = ""sc"".""thumbprint""
                LEFT JOIN ""SCEPCertificatesDevice"" AS ""scd""
                ON ""dc"".""device_id"" = ""scd"".""device_id""
                    AND ""dc"".""thumbprint"" = ""scd"".""cert_id""
                WHERE ""dc"".""device_id"" IN (@deviceIds) 
                    AND ""scd"".""device_id"" IS NULL";

        /// <summary>
        /// Counts distinct unexpired certificates that sit in a slot but are not yet mapped for
        /// that device. Example: A pending on devices 1 and 2 and B expired and pending gives 1.
        /// </summary>
        internal const string GetAmountOfCertificatesForEnroll = @"SELECT COUNT(DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM (SELECT ""device_id"", ""s"".""thumbprint""
	                    FROM ""SCEPCertificates"" ""s"" 
	                        INNER JOIN ""DeviceCertificates"" ""dc""
		                    ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	                    WHERE ""s"".""expiration_date"" > @datetime_now_utc
	                    and not exists (select * 
						    from ""SCEPCertificatesDevice"" ""cd""
					        where ""cd"".""device_id"" = ""dc"".""device_id"" 
						    and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";

        internal const string GetAmountOfCertificatesForEnrollOnDevices = @"SELECT COUNT (DISTINCT ""cd"".""thumbprint"") AS ""count""
                FROM ( SELECT ""device_id"", ""s"".""thumbprint""
	                FROM ""SCEPCertificates"" ""s"" 
	                    INNER JOIN ""DeviceCertificates"" ""dc""
		                ON ""s"".""thumbprint"" = ""dc"".""thumbprint""
	            WHERE ""device_id"" IN (@deviceIds)
	            and not exists (select * 
						from ""SCEPCertificatesDevice"" ""cd""
					    where ""cd"".""device_id"" = ""dc"".""device_id"" 
						and ""cd"".""cert_id"" = ""dc"".""thumbprint"")) AS ""cd"" ";
        #endregion

        /// <summary>
        /// The expiry test sits in WHERE, so expired certificates are left out while unmapped
        /// certificates are still returned. DISTINCT removes duplicates caused by several mappings.
        /// </summary>
        internal const string GetActiveInactiveCertificates = @"SELECT DISTINCT ""sc"".""content"",""sc"".""password_hash"",""sc"".""thumbprint"",""sc"".""subject"" FROM ""SCEPCertificates"" ""sc""
              LEFT JOIN ""SCEPCertificatesDevice"" ""scd"" ON 
              ""sc"".""thumbprint"" = ""scd"".""cert_id""
              WHERE ""sc"".""expiration_date"" > @datetime_now_utc";
    }
}
