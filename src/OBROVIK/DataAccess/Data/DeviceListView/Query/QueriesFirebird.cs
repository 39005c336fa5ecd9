/*
 * Holds the Firebird SQL for a tree of device-list views and folders kept in ViewTree. In that
 * table a row carries a folder_id or a view_id, a parent_folder_id that is NULL at the root, and a
 * position that orders it among its siblings. Plain queries bind @-named parameters directly,
 * while EXECUTE BLOCK texts take them as block inputs and read them as :name. AddViewColumns and
 * AddViewDevices extend InsertViewColumns or InsertViewDevices with one SELECT per row, and the
 * caller binds each numbered parameter they declare. Several blocks change data only when the
 * target is the root or a folder with is_custom_folder = 1, and otherwise end without error.
 */
using System.Text;

namespace OBROVIK.DataAccess.Data.DeviceListView.Query
{
    /// <summary>
    /// Every member is static (const fields implicitly so), so there is no instance state and each
    /// text is reached through the class name. The const fields are compile-time constants that C#
    /// copies into every caller, while the static string fields are ordinary fields read at run
    /// time; the SQL in the two groups is of the same kind. Table and column names are
    /// double-quoted, which makes Firebird match them case-sensitively. A schema rename must
    /// therefore reach every quoted occurrence here, including the custom-or-root test that
    /// FolderIsCustom, DeleteView, DeleteViewDevices and DeleteViewColumns each spell out in full.
    /// </summary>
    public class QueriesFirebird
    {
        public const string GetViewFolderWithViews = @"WITH recursive folders
                                                    AS
                                                    (SELECT
                                                       ""DeviceListFolder"".""folder_id"" 
                                                       ,""ViewTree"".""name"" 
                                                       ,""DeviceListFolder"".""is_custom_folder"" 
                                                       ,""ViewTree"".""parent_folder_id""  
			                                       ,""ViewTree"".""position""  
                                                       ,0 AS lvl 
                                                      FROM ""DeviceListFolder"" 
			                                      JOIN ""ViewTree"" ON  ""ViewTree"".""folder_id"" = ""DeviceListFolder"".""folder_id""
                                                      WHERE ""DeviceListFolder"".""folder_id"" = @folderId               
			                                      UNION ALL                 
			                                      SELECT
                                                        ""dlf"".""folder_id""
                                                       ,""vt"".""name""
                                                       ,""dlf"".""is_custom_folder""
                                                       ,""vt"".""parent_folder_id""
			                                       ,""vt"".""position""
                                                       ,folders.lvl + 1 AS lvl
                                                       FROM ""ViewTree"" AS ""vt""
			                                       JOIN ""DeviceListFolder"" AS ""dlf""  ON  ""vt"".""folder_id"" = ""dlf"".""folder_id""     
                                                       JOIN folders
                                                          ON ""vt"".""parent_folder_id"" = folders.""folder_id""     
	                                                    )
                                                    SELECT
                                                     * 				 
                                                    FROM folders";


        public const string CountOfCopiesView = @" SELECT Count(*) AS ""count"" FROM ""ViewTree"" WHERE (""parent_folder_id"" = @parentFolderId OR ""parent_folder_id"" IS NULL AND @parentFolderId IS NULL) AND ""view_id"" IS NOT NULL AND ""name"" LIKE @endName";


        /// <summary>
        /// Creates a view and its tree entry, and returns the new id through SUSPEND. A row is
        /// returned only when folderId is NULL, meaning the root, or names a folder with
        /// is_custom_folder = 1. Otherwise nothing is inserted and no row comes back.
        /// </summary>
        public const string InsertView = @"EXECUTE BLOCK  (
                                   folderId integer = @folderId, 
                                   viewName varchar(128)= @viewName, 
                                   view_type integer= @view_type,
                                   constraintsJson blob = @constraintsJson) 
                                   returns(id int)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   BEGIN 
                                   SELECT ""is_custom_folder""
                                   FROM ""DeviceListFolder""
                                   WHERE ""folder_id"" = :folderId into :Result; 
                                      IF(:folderId IS NULL OR Result = 1) then                                        
                                      BEGIN
                                       select gen_id(""GEN_DeviceListView_ID"", 1) 
                                        from rdb$database
                                        into :id; 
                                        INSERT INTO ""DeviceListView""(""view_id"", ""view_type"", ""constraints_json"")
                                              VALUES(:id, :view_type, :constraintsJson);

                                  INSERT INTO ""ViewTree"" (""view_id"", ""parent_folder_id"", ""name"", ""position"")
								  VALUES (
                                            :id, 
                                            :folderId,
                                            :viewName,
                                             CASE 
                                               WHEN :folderId IS NULL THEN COALESCE((SELECT MAX (""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" IS NULL),1)
											   ELSE COALESCE((SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" = :folderId),1)
										    END);
                                   SUSPEND;	
                                    END
                                  end;";

        /// <summary>
        /// This text stops right after THEN. It is a prefix holding the custom-or-root test and is
        /// not a complete block by itself.
        /// </summary>
        public const string FolderIsCustom = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""parent_folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then ";

        /// <summary>
        /// Prefix only. It ends with an open "IN (", so the id list and the closing parenthesis
        /// must be appended before it can run.
        /// </summary>
        public const string CheckDeviceExistance = @"SELECT COUNT(*) FROM ""Device"" WHERE ""device_id"" IN (";

        /// <summary>
        /// Returns 0 or 1, because view_id identifies a single view.
        /// </summary>
        public const string IsViewExists = @"SELECT COUNT(*) FROM ""DeviceListView"" where ""view_id"" = @id";

        /// <summary>
        /// Creates a folder row, then its tree entry as the last child of parentFolder, and returns
        /// the new folder_id. No custom check is applied to the parent here; isCustom is stored
        /// exactly as passed.
        /// </summary>
        public const string InsertViewFolder = @"   execute block (
                                                    folderName varchar(64) = @folderName, 
                                                    isCustom int= @isCustom , 
                                                    parentFolder int = @parentFolder)
													returns (id int)
													AS
                                                    BEGIN
													    INSERT INTO ""DeviceListFolder""
                                                                ( 
                                                                ""is_custom_folder"") 
                                                                VALUES(:isCustom)
                                                                returning ""folder_id"" INTO :id;
														
													     INSERT INTO ""ViewTree"" (""folder_id"", ""parent_folder_id"", ""name"", ""position"")
                                                     VALUES(
                                                        :id,
                                                        :parentFolder,
                                                        :folderName,
                                                        CASE
                                                            WHEN :parentFolder IS NULL THEN COALESCE((SELECT MAX (""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" IS NULL),1)

                                                            ELSE COALESCE((SELECT (MAX(""position"")+1) FROM ""ViewTree"" WHERE ""parent_folder_id"" = :parentFolder),1)
													    END	);

                                                    SUSPEND;
                                                    END; ";

        /// <summary>
        /// The inner join with Device drops links to devices that no longer exist in Device.
        /// </summary>
        public const string SelectDevicesByViewId = @"
SELECT v.""device_id""
FROM ""ViewDevices"" v
    INNER JOIN ""Device"" d ON d.""device_id"" = v.""device_id""
WHERE v.""view_id"" = @id";

        /// <summary>
        /// Builds one EXECUTE BLOCK that inserts columnsCount ViewColumns rows in a single
        /// statement. For columnsCount = 2 the body reads INSERT INTO ViewColumns (view_id,
        /// column_id, column_order) SELECT :viewId0, :value0, :order0 FROM RDB$DATABASE UNION ALL
        /// SELECT :viewId1, :value1, :order1 FROM RDB$DATABASE;END. The block declares viewId0,
        /// value0, order0, viewId1, value1 and order1, so the caller binds six values: value{i}
        /// feeds column_id and order{i} feeds column_order. With columnsCount = 0, setting Length
        /// to -1 below throws ArgumentOutOfRangeException.
        /// </summary>
        public static string AddViewColumns(int columnsCount)
        {
            // Copies the head text, which already holds the literal @params marker inside EXECUTE
            // BLOCK ( ) and ends with the INSERT column list, so the rows appended next become the
            // source of that INSERT. The Replace further down changes only that marker. The
            // appended rows use colon-prefixed names such as :viewId0, so Replace does not touch
            // them.
            var query = new StringBuilder(InsertViewColumns);
            // Builds the block's input declarations separately from the rows. They belong inside
            // the parentheses near the top of the text, while the rows are appended at the bottom,
            // so the two parts are merged only once the loop has produced both. In each
            // declaration the default after = names the client parameter, such as @value0, while
            // the block body reads the resulting variable as :value0.
            var param = new StringBuilder();
            // The row index i is the suffix on all three names, so viewId3, value3 and order3
            // always describe the same row, and no two rows share a parameter name. The loop
            // therefore emits 3 × columnsCount declarations, for example 15 for five columns, and
            // the caller must bind exactly that many values with matching names.
            for (int i = 0; i < columnsCount; i++)
            {
                // Selecting from RDB$DATABASE, which has a single row, turns each set of
                // parameters into exactly one row for the INSERT ... SELECT in InsertViewColumns.
                query.AppendLine($@"SELECT :viewId{i}, :value{i}, :order{i} FROM RDB$DATABASE");
                // UNION ALL goes only between rows. The last row ends with the semicolon that
                // closes the INSERT statement before END is appended.
                if (i != columnsCount - 1)
                {
                    // UNION ALL keeps every row, including two identical ones. UNION would drop
                    // duplicates and could insert fewer rows than requested. For columnsCount = 3
                    // this runs after rows 0 and 1, which gives SELECT, UNION ALL, SELECT, UNION
                    // ALL, SELECT.
                    query.AppendLine("UNION ALL");
                }
                else
                {
                    // Append adds no line break, and END is later appended the same way, so the
                    // text ends in ;END. Inside a PSQL block each statement needs its terminating
                    // semicolon, and this one ends the INSERT before the closing END.
                    query.Append(";");
                }
                // Every declaration ends with a comma. The trailing comma after the last one is
                // cut off once the loop finishes.
                param.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} INTEGER = @value{i},
                                     order{i} INTEGER = @order{i},");
            }
            // Drops the final comma left by the loop. This assumes at least one declaration was
            // appended.
            param.Length -= 1;
            // The placeholder sits inside "EXECUTE BLOCK (@params)". It is replaced textually, so
            // the declarations become the block's input parameter list.
            query.Replace("@params", param.ToString());
            // Closes the BEGIN opened in InsertViewColumns. It is appended after Replace, so the
            // finished text runs in this order: the parameter list, AS, BEGIN, the INSERT with its
            // SELECT rows, and END.
            query.Append("END");

            // Each call allocates its own two StringBuilders, so the method keeps no shared state,
            // and calls with different counts or concurrent calls do not affect one another. The
            // returned text depends only on columnsCount. The values reach the database afterwards
            // as bound parameters.
            return query.ToString();
        }

        /// <summary>
        /// Same scheme as AddViewColumns, but with two parameters per device: viewId{i} as INTEGER
        /// and value{i} as VARCHAR(64). Device ids are therefore bound as strings. For devicesCount
        /// = 3 the caller binds viewId0..viewId2 and value0..value2.
        /// </summary>
        public static string AddViewDevices(int devicesCount)
        {
            // Starts from InsertViewDevices, whose INSERT names view_id and device_id, so each
            // appended row must supply exactly two values in that order, and value{i} becomes
            // device_id. The @params marker in the head is replaced after the loop. For
            // devicesCount = 2 the body reads SELECT :viewId0, :value0 FROM RDB$DATABASE UNION ALL
            // SELECT :viewId1, :value1 FROM RDB$DATABASE;END; and four values are bound.
            var query = new StringBuilder(InsertViewDevices);
            // Collects the block's input declarations apart from the rows. They go into the
            // parentheses near the top, while the rows are appended at the end of the INSERT.
            var param = new StringBuilder();
            // devicesCount must be at least 1. For 0 no declaration is appended, and shortening
            // the empty builder below sets Length to -1, which throws ArgumentOutOfRangeException.
            // Each pass adds one row and two declarations, so the caller binds 2 × devicesCount
            // parameters.
            for (int i = 0; i < devicesCount; i++)
            {
                // RDB$DATABASE holds a single row, so this SELECT yields exactly one row built
                // from the two block variables. The trailing space before the line break does not
                // change the statement.
                query.AppendLine($@"SELECT :viewId{i}, :value{i} FROM RDB$DATABASE ");
                // With devicesCount = 1 the only row is also the last, so no UNION ALL is written
                // and the INSERT takes a single SELECT.
                if (i != devicesCount - 1)
                {
                    // UNION ALL rather than UNION, so two identical rows, such as the same device
                    // listed twice for one view, both reach the INSERT instead of being merged
                    // into one.
                    query.AppendLine("UNION ALL");
                }
                else
                {
                    // Ends the INSERT statement inside the block. The END; appended after Replace
                    // follows on the same line.
                    query.Append(";");
                }
                // The index i ties viewId{i} and value{i} to the same row. The default after = is
                // the client-bound @-parameter, while the rows above read the block variables
                // :viewId{i} and :value{i}.
                param.Append($@"viewId{i} INTEGER = @viewId{i},
                                     value{i} VARCHAR(64) = @value{i},");
            }
            // Removes the comma after the last declaration. Without this, the EXECUTE BLOCK
            // parameter list would end in a comma.
            param.Length -= 1;
            // Swaps the @params marker for the declarations, which no longer end in a comma at
            // this point. The appended rows use colon-prefixed names, so only the marker is
            // affected.
            query.Replace("@params", param.ToString());
            // Unlike AddViewColumns, the END here ends with a semicolon.
            query.Append("END;");
            // New builders are made on every call, so no state is shared between calls, and the
            // text depends only on devicesCount.
            return query.ToString();
        }

        public const string InsertViewColumns = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""ViewColumns""
                                                      (""view_id"", 
                                                       ""column_id"",
                                                       ""column_order"")";

        public const string InsertViewDevices = @"EXECUTE BLOCK (@params)
                                                  AS
                                                  BEGIN
                                                  INSERT INTO ""ViewDevices""
                                                      (""view_id"", 
                                                       ""device_id"")";

        /// <summary>
        /// Column ids come back in their saved display order.
        /// </summary>
        public const string SelectColumnsByViewId = @"SELECT ""column_id"" FROM ""ViewColumns"" WHERE ""view_id"" = @id ORDER BY ""column_order""";


        /// <summary>
        /// Returns a row only when the folder exists, so it doubles as an existence check.
        /// </summary>
        public const string GetFolderId = @"select ""folder_id"" from ""DeviceListFolder"" where ""folder_id"" = @id";


        /// <summary>
        /// Renames only folders with is_custom_folder = 1. For any other folder, including one that
        /// does not exist, the block completes without changes or an error.
        /// </summary>
        public const string UpdateViewFolderName = @"EXECUTE BLOCK ( 
                                                    folderName varchar(64) = @folderName, 
                                                    folderId int= @folderId )
                                                    AS
                                                    BEGIN
                                                    IF((SELECT ""is_custom_folder"" FROM ""DeviceListFolder"" WHERE ""folder_id"" = :folderId) = 1 ) THEN
                                                        BEGIN 
                                                         UPDATE ""ViewTree"" SET ""name"" = :folderName WHERE ""folder_id"" = :folderId;
                                                        END 
                                                    END;";

        /// <summary>
        /// Returns a single view with its tree data. A view without a ViewTree row is not returned
        /// because of the inner join.
        /// </summary>
        public const string SelectViewByViewIdQuery = @"SELECT 
                                                        ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                       WHERE ""d"".""view_id"" = @id";
        public const string SelectViewByFolderIdQuery =
         @"SELECT 
                                                       ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                        WHERE ""v"".""parent_folder_id"" = @id";

        public static string SelectViewByFolderIdWithViewTypeFilter =
         @"SELECT 
                                                       ""d"".""view_id"" AS ""view_id"", 
                                                        ""v"".""name"" AS ""view_name"", 
                                                        ""d"".""view_type"" AS ""view_type"", 
                                                        ""d"".""constraints_json"" AS ""constraints_json"",
                                                        ""v"".""parent_folder_id"" AS ""parent_folder_id"", 
                                                        ""v"".""position"" AS ""position""
                                                        FROM ""DeviceListView"" as ""d""
                                                        Join ""ViewTree"" as ""v"" On ""d"".""view_id"" = ""v"".""view_id""
                                                        WHERE ""v"".""parent_folder_id"" = @id AND ""d"".""view_id"" NOT IN (@viewIds)";

        /// <summary>
        /// Root-level views only. Folders at the root are excluded by the view_id IS NOT NULL test.
        /// </summary>
        public const string SelectRootViews =
            @"SELECT 
                                                ""DeviceListView"".""view_id"" AS ""view_id"",
                                                ""ViewTree"".""name"" AS ""view_name"",
                                                ""ViewTree"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""ViewTree"".""position"" AS ""position""
                                                FROM ""DeviceListView"" JOIN ""ViewTree"" ON ""DeviceListView"".""view_id"" = ""ViewTree"".""view_id""
                                                WHERE  ""ViewTree"".""parent_folder_id"" IS NULL AND  ""ViewTree"".""view_id"" IS NOT NULL";

        /// <summary>
        /// NULL is returned both for a root view and for a view that does not exist, since the
        /// second case simply yields no row.
        /// </summary>
        public const string SelectViewFolderIdQuery = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id";

        /// <summary>
        /// Returns every device_id in Device with no filter and no ORDER BY, so the order is not
        /// fixed. Unlike SelectDevicesByViewId it is not tied to any view, and the result grows
        /// with the whole Device table.
        /// </summary>
        public const string SelectAllDeviceIds = @"SELECT ""device_id"" FROM ""Device""";

        /// <summary>
        /// The three deletes run only when the view passes the same test as FolderIsCustom;
        /// otherwise the block does nothing and raises no error. ViewColumns rows are not deleted
        /// here; DeleteViewColumns covers them.
        /// </summary>
        public const string DeleteView = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""parent_folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then 
                                          BEGIN
                                             DELETE FROM ""ViewTree"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""DeviceListView"" WHERE ""view_id"" = :id;
                                             DELETE FROM ""ViewDevices"" WHERE ""view_id"" = :id;
                                          END
                                        END;";

        /// <summary>
        /// Guarded the same way as DeleteView. It removes only the device links of the view, so
        /// they can be rewritten afterwards through AddViewDevices.
        /// </summary>
        public static string DeleteViewDevices = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""parent_folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""ViewDevices"" WHERE ""view_id"" = :id; end";

        /// <summary>
        /// Guarded like DeleteView. It clears the view's columns before AddViewColumns inserts the
        /// new set.
        /// </summary>
        public static string DeleteViewColumns = @"EXECUTE BLOCK (id INTEGER = @id)
                                        AS
                                        DECLARE  Result varchar(64) = NULL;
                                        DECLARE  RootView varchar(64) = NULL;
                                          BEGIN
                                        SELECT ""ViewTree"".""view_id""
                                        FROM ""ViewTree""
                                        INNER JOIN ""DeviceListFolder"" ON ""DeviceListFolder"".""folder_id"" = ""ViewTree"".""parent_folder_id""
                                        WHERE ""DeviceListFolder"".""is_custom_folder"" = 1 AND ""view_id"" = :id into :Result;
                                        
                                        SELECT ""view_id""
                                        FROM ""ViewTree""
                                        WHERE ""parent_folder_id"" IS NULL AND ""view_id"" = :id into :RootView;
                                          IF(Result IS NOT NULL OR RootView IS NOT NULL) then  DELETE FROM ""ViewColumns"" WHERE ""view_id"" = :id; end";

        /// <summary>
        /// Updates a view's type, constraints and name. The custom-folder check uses the
        /// parentFolderId passed in, not the folder stored for the view, and the view is never
        /// moved. When the check fails, nothing is changed and no error is raised.
        /// </summary>
        public static string EditView = @"EXECUTE BLOCK (
                                   viewName varchar(128) = @viewName,
                                   view_type integer = @view_type,
                                   constraintsJson blob = @constraintsJson,
                                   viewId integer = @viewId,
                                   parentFolderId INT = @parentFolderId)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   BEGIN                                 

                                       SELECT ""is_custom_folder""
                                       FROM ""DeviceListFolder""
                                       WHERE ""folder_id"" = :parentFolderId into :Result; 
                                       IF(:parentFolderId IS NULL OR Result = 1) THEN
                                       BEGIN
                                           UPDATE ""DeviceListView"" SET 
                                                ""view_type"" = :view_type,
                                                ""constraints_json"" = :constraintsJson
                                           WHERE ""view_id"" =  :viewId;

                                           UPDATE ""ViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                       END
                                  END;";

        /// <summary>
        /// Unlike EditView, this first moves the view to parentFolderId if that differs from its
        /// stored parent. The view is appended after the last child of the new folder, and the
        /// following siblings in the old folder move down by one. The name, type and constraints
        /// are then updated only when the target is the root or a custom folder, but the move
        /// itself is not subject to that check.
        /// </summary>
        public static string EditDynamicView = @"EXECUTE BLOCK (
                                   viewName varchar(128) = @viewName,
                                   view_type integer = @view_type,
                                   constraintsJson blob = @constraintsJson,
                                   viewId integer = @viewId,
                                   parentFolderId INT = @parentFolderId)
                                   AS
                                   DECLARE currentParentFolder INT;
                                   DECLARE currentPosition INT;
                                   DECLARE Result varchar(64) = NULL;
                                   DECLARE temp INT;
                                   BEGIN 
                                     SELECT 
			                             ""parent_folder_id"",
                                         ""position""
		                             FROM ""ViewTree""
		                             WHERE ""view_id"" = :viewId
                                     FOR UPDATE
                                     INTO :currentParentFolder, :currentPosition;

                                      IF(:currentParentFolder != :parentFolderId 
                                         OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) 
                                         OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL)
                                      ) THEN
                                       BEGIN
	                                       UPDATE ""ViewTree"" 
                                           SET ""parent_folder_id"" = :parentFolderId, 
                                           ""position"" = COALESCE(
                                                         (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL))),1)
                                           WHERE ""view_id"" = :viewId;	
	
	                                       --update old folder
                                           SELECT COUNT(*)
                                           FROM ""ViewTree""
                                           WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) 
                                           AND ""position"" >= :currentPosition
                                           FOR UPDATE
                                           INTO :temp;

                                           UPDATE ""ViewTree""
                                           SET ""position"" = ""position"" - 1
	                                       WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                           AND ""position"" >= :currentPosition;
                                       END

                                       SELECT ""is_custom_folder""
                                       FROM ""DeviceListFolder""
                                       WHERE ""folder_id"" = :parentFolderId into :Result; 

                                       IF(:parentFolderId IS NULL OR Result = 1) THEN
                                       BEGIN
                                           UPDATE ""DeviceListView"" SET 
                                                ""view_type"" = :view_type,
                                                ""constraints_json"" = :constraintsJson
                                           WHERE ""view_id"" =  :viewId;

                                           UPDATE ""ViewTree"" SET ""name"" = :viewName WHERE ""view_id"" = :viewId;
                                       END
                                  END;";

        /// <summary>
        /// Moves a view to the 1-based slot positionId inside parentFolderId, where a null folder
        /// means the root. The steps must run in this order: close the gap when staying in the same
        /// folder, resolve the slot to a real position value, shift the siblings at or after it up
        /// by one, place the view, and finally close the gap left in the old folder if the folder
        /// changed. Reordering these steps would leave duplicate or missing positions.
        /// </summary>
        public static string MoveView = @"EXECUTE BLOCK(
                                   viewId integer = @viewId,
                                   positionId integer = @positionId,
                                   parentFolderId INT = @parentFolderId)
                                   AS
                                   DECLARE  Result varchar(64) = NULL;
                                   DECLARE currentParentFolder INT;
                                   DECLARE currentPosition INT;
                                   DECLARE temp INT;
                                   DECLARE countRow INT;
                                   BEGIN 
                                   
		                                 SELECT 
			                                ""parent_folder_id"",
			                                ""position""
		                                 FROM ""ViewTree""
		                                 WHERE ""view_id"" = :viewId
                                         INTO :currentParentFolder, :currentPosition;
                                       
                                        --change new folder
                                        IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL))THEN
                                        BEGIN
 
                                            UPDATE ""ViewTree""
                                            SET ""position"" = (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                            WHERE ""view_id"" = :viewId; 

                                            SELECT Count(*) 
                                            FROM ""ViewTree"" 
                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                            FOR UPDATE
                                            INTO :temp;

                                            UPDATE ""ViewTree"" 
                                            SET ""position"" = ""position"" - 1
                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));  
                                         
                                        END

                                        --calculate new position
                                        SELECT COUNT(*) 
                                        FROM ""ViewTree"" 
                                        WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                        INTO :countRow;

                                        IF(:countRow < :positionId )THEN
                                            BEGIN
                                                SELECT COALESCE(MAX(""position"")+1, 1) 
                                                FROM ""ViewTree""  
                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                INTO :positionId;        
                                            END
                                        ELSE
                                            BEGIN
                                               SELECT FIRST 1 ""position"" 
                                                FROM (
                                                    SELECT FIRST (:positionId) * FROM ""ViewTree"" 
                                                    WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                    ORDER BY ""position"") AS ""a""
                                                ORDER BY ""position"" DESC
                                                INTO :positionId;
                                            END

	                                    
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END
	
	                                    --set new parent folder and new position
                                        UPDATE  ""ViewTree""
                                        SET
		                                ""parent_folder_id"" = :parentFolderId,
		                                ""position"" = :positionId
                                        WHERE ""view_id"" = :viewId; 
	
	                                    --update old folder
                                        IF(:currentParentFolder != :parentFolderId
                                          OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) 
                                          OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL))
                                        THEN
                                        BEGIN
                                        
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	 
                                        END 
                                    END;";

        /// <summary>
        /// Same query as SelectViewFolderIdQuery.
        /// </summary>
        public const string GetParentFoldeIdByViewId = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""view_id"" = @id";

        /// <summary>
        /// Loads the whole tree, folders and views together. view_type is NULL for folder rows
        /// because of the LEFT JOIN. Rows are sorted by parent and then position, so each folder's
        /// children are already in display order.
        /// </summary>
        public const string SelectAllFolders =
                                                @"SELECT  
                                                ""v"".""name"" AS ""name"", 
                                                ""v"".""folder_id"" AS ""folder_id"",
                                                ""v"".""position"" AS ""position"",
			                                    ""v"".""view_id"" AS ""view_id"",
			                                    ""v"".""parent_folder_id"" AS ""parent_folder_id"",
                                                ""d"".""view_type"" AS ""view_type""
                                                FROM ""ViewTree"" AS ""v""  
                                                LEFT JOIN ""DeviceListView"" as ""d"" On ""v"".""view_id"" = ""d"".""view_id""
                                                ORDER BY ""v"".""parent_folder_id"", ""v"".""position"" ";


        /// <summary>
        /// The recursive CTE yields a folder and all of its descendant folders. The text ends after
        /// the CTE definition and still needs a closing SELECT.
        /// </summary>
        private const string RecursiveSelectFolderId =
            @"WITH RECURSIVE Results AS (SELECT
                                                          ""ViewTree"".""folder_id""
                                                          FROM ""ViewTree"" 
                                                          WHERE ""ViewTree"".""folder_id"" = :folderId
                                                          UNION ALL
                                                          SELECT
                                                            ""vt"".""folder_id""
                                                           FROM ""ViewTree"" AS ""vt""    
                                                           JOIN Results
                                                              ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) ";

        /// <summary>
        /// Renumbers the children of folderId to 1, 2, 3, and so on, keeping their current order by
        /// position. Example: positions 2, 5, 9 become 1, 2, 3.
        /// </summary>
        public const string UpdateParentFolder = @" EXECUTE block( folderId INT = @folderId)
                                                    AS
                                                    DECLARE id INT;
													DECLARE i INT = 1;  
													DECLARE nodes CURSOR FOR (SELECT ""node_id""
																				FROM ""ViewTree"" 
																				WHERE ""parent_folder_id"" = :folderId 
																				ORDER BY ""position"" ASC);
													BEGIN
													 OPEN nodes;
													  while (1=1) do
													  BEGIN
													    FETCH nodes INTO :id;
                                                        IF (row_count = 0) then leave;																														
														UPDATE ""ViewTree"" SET ""position"" = :i WHERE ""node_id"" = :id;
                                                        SELECT ""position"" + 1 FROM ""ViewTree"" WHERE ""node_id"" = :id INTO :i;
													   END
                                                      CLOSE nodes;
                                                   END;";

        /// <summary>
        /// NULL means a root folder or no such folder.
        /// </summary>
        public const string GetParentFoldeId = @"SELECT ""parent_folder_id"" FROM ""ViewTree"" WHERE ""folder_id"" = @folderId";

        /// <summary>
        /// Every folder with its tree data; is_custom_folder tells which folders may be edited.
        /// </summary>
        public const string SelectFolders = @"Select 
                                            ""d"".""folder_id"", 
                                            ""v"".""name"" AS folder_name,
                                            ""d"".""is_custom_folder"", 
                                            ""v"".""parent_folder_id"", 
                                            ""v"".""position"" 
                                            From ""DeviceListFolder"" as ""d"" 
                                            Join ""ViewTree"" as ""v"" On ""d"".""folder_id"" = ""v"".""folder_id""";

        /// <summary>
        /// Fragment that opens a slot at positionId in the target folder by shifting later children
        /// up by one. It uses the names parentFolderId, positionId and temp, which the surrounding
        /// block must declare.
        /// </summary>
        public const string UpdateNewFolder = @"
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END";

        /// <summary>
        /// Fragment that closes the gap at currentPosition in the old folder. The lock count is
        /// written into positionId, so it must run after positionId has been used.
        /// </summary>
        private const string UpdateOldFolder = @"
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	";


        /// <summary>
        /// Deletes the tree rows of folderId and all of its descendant folders, found through the
        /// recursive CTE. It also deletes the tree rows of every view whose parent is among those
        /// folders. Only ViewTree rows are removed; DeviceListFolder, DeviceListView, ViewColumns
        /// and ViewDevices are not touched here. No custom-folder check is made and sibling
        /// positions are not renumbered.
        /// </summary>
        public static string DeleteFolder = @"EXECUTE block(folderId INT = @folderId)
                                                    AS
                                                    BEGIN
                                                    DELETE FROM ""ViewTree""
                                                    WHERE ""folder_id"" IN
                                                        (
                                                         WITH RECURSIVE Results AS (SELECT
                                                          ""ViewTree"".""folder_id""
                                                          FROM ""ViewTree"" 
                                                          WHERE ""ViewTree"".""folder_id"" = :folderId
                                                          UNION ALL
                                                          SELECT
                                                            ""vt"".""folder_id""
                                                           FROM ""ViewTree"" AS ""vt""    
                                                           JOIN Results
                                                              ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                         SELECT ""folder_id"" FROM Results
                                                        )

                                                   OR ""view_id"" IN (SELECT ""view_id"" FROM ""ViewTree"" WHERE ""parent_folder_id"" IN 
                                                        (
                                                         WITH RECURSIVE Results AS (SELECT
                                                          ""ViewTree"".""folder_id""
                                                          FROM ""ViewTree"" 
                                                          WHERE ""ViewTree"".""folder_id"" = :folderId
                                                          UNION ALL
                                                          SELECT
                                                            ""vt"".""folder_id""
                                                           FROM ""ViewTree"" AS ""vt""    
                                                           JOIN Results
                                                              ON ""vt"".""parent_folder_id"" = Results.""folder_id""  
                                                        ) 
                                                         SELECT ""folder_id"" FROM Results
                                                        ));
                                                  END;";

        /// <summary>
        /// Same algorithm as MoveView, applied to the folder row identified by folder_id. A moved
        /// folder keeps its own children, because only its parent_folder_id and position change.
        /// </summary>
        public static string UpdateFolder = @"	EXECUTE block(
                                                    folderId INT = @folderId, 
                                                    positionId INT = @positionId,
                                                    parentFolderId INT = @parentFolderId)	
                                                    AS
                                                    DECLARE currentParentFolder INT;
                                                    DECLARE currentPosition INT;
                                                    DECLARE temp INT;
                                                    DECLARE countRow INT;
                                                    BEGIN
                                                        SELECT 
                                                            ""parent_folder_id"",
			                                                ""position""
		                                                FROM ""ViewTree""
		                                                WHERE ""folder_id"" = :folderId
                                                        INTO :currentParentFolder, :currentPosition;

                                                        --change new folder
                                                        IF(:currentParentFolder = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)) THEN
                                                        BEGIN
 
                                                            UPDATE ""ViewTree""
                                                            SET ""position"" = (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE (""parent_folder_id"" = :parentFolderId OR (:currentParentFolder IS NULL AND :parentFolderId IS NULL)))
                                                            WHERE ""folder_id"" = :folderId; 
    
                                                            SELECT Count(*) 
                                                            FROM ""ViewTree"" 
                                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL))
                                                            FOR UPDATE
                                                            INTO :temp;  

                                                            UPDATE ""ViewTree"" 
                                                            SET ""position"" = ""position"" - 1
                                                            WHERE ""position"" > :currentPosition AND (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL));  
                                         
                                                        END

                                                        --calculate new position
                                                        SELECT COUNT(*) 
                                                        FROM ""ViewTree"" 
                                                        WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                        INTO :countRow;

                                                        IF(:countRow < :positionId )THEN
                                                            BEGIN
                                                                SELECT COALESCE(MAX(""position"")+1, 1) 
                                                                FROM ""ViewTree""  
                                                                WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                                INTO :positionId;        
                                                            END
                                                        ELSE
                                                            BEGIN
                                                               SELECT FIRST 1 ""position"" 
                                                                FROM (
                                                                    SELECT FIRST (:positionId) * FROM ""ViewTree"" 
                                                                    WHERE (""parent_folder_id"" = :parentFolderId OR (:parentFolderId IS NULL AND ""parent_folder_id"" IS NULL)) 
                                                                    ORDER BY ""position"") AS ""a""
                                                                ORDER BY ""position"" DESC
                                                                INTO :positionId;
                                                            END

	                                                    
                                                IF(:parentFolderId IS NULL) THEN
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" IS NULL AND ""position"" >= :positionId;
                                                END
                                                ELSE
                                                BEGIN
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId
                                                    FOR UPDATE
                                                    INTO :temp;  

                                                    UPDATE ""ViewTree"" 
                                                    SET ""position"" = ""position"" + 1
	                                                WHERE ""parent_folder_id"" = :parentFolderId AND ""position"" >= :positionId;
                                                END
	
	                                                    --set new parent folder and new position
                                                        UPDATE  ""ViewTree""
                                                        SET
		                                                    ""parent_folder_id"" = :parentFolderId,
		                                                    ""position"" = :positionId
                                                        WHERE ""folder_id"" = :folderId; 
	
	                                                    IF(:currentParentFolder != :parentFolderId 
                                                            OR (:currentParentFolder IS NULL AND :parentFolderId IS NOT NULL) 
                                                            OR (:currentParentFolder IS NOT NULL AND :parentFolderId IS NULL)) 
                                                        THEN
                                                        BEGIN
	                                                        --update old folder
                                                            
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :positionId;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                        END
                                                    END";


        /// <summary>
        /// Reparents a folder and appends it at the end of the new parent's children, with position
        /// 1 if there are none. It then closes the gap in the old parent. No slot is chosen and no
        /// custom-folder check is made.
        /// </summary>
        public static string UpdateParentFolderId = @" EXECUTE block( 
                                                        parentFolderId INT = @parentFolderId,
                                                        folderId int = @folderId
                                                        )
                                                        AS
                                                        DECLARE currentParentFolder INT;
                                                        DECLARE currentPosition INT;
                                                        DECLARE temp INT;
                                                        BEGIN
                                                            SELECT 
                                                                    ""parent_folder_id"",
			                                                        ""position""
		                                                        FROM ""ViewTree""
		                                                        WHERE ""folder_id"" = :folderId
                                                                INTO :currentParentFolder, :currentPosition;
                                                       	
                                                        --set new parent folder and new position
                                                        UPDATE  ""ViewTree""
                                                        SET
		                                                    ""parent_folder_id"" = :parentFolderId,
		                                                    ""position"" = COALESCE(
                                                        (SELECT MAX(""position"")+1 FROM ""ViewTree"" WHERE ""parent_folder_id"" = :parentFolderId OR (""parent_folder_id"" IS NULL AND :parentFolderId IS NULL)),1)
                                                        WHERE ""folder_id"" = :folderId; 
		                                                 
	                                                    --update old folder
                                                        
                                                    SELECT COUNT(*)
                                                    FROM ""ViewTree""
                                                    WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition
                                                    FOR UPDATE
                                                    INTO :temp;

                                                    UPDATE ""ViewTree""
                                                    SET ""position"" = ""position"" - 1
	                                                WHERE (""parent_folder_id"" = :currentParentFolder OR (""parent_folder_id"" IS NULL AND :currentParentFolder IS NULL)) AND ""position"" >= :currentPosition;	
                                                      
                                                        END;";

        /// <summary>
        /// Returns a row, with the value 1, only when a folder with this exact name already exists
        /// under the same parent. Views with the same name are not counted.
        /// </summary>
        public static string CheckFolderName = @"SELECT FIRST 1 1 FROM ""ViewTree"" 
                                                    WHERE ""folder_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name ";

        /// <summary>
        /// Same test as CheckFolderName, but for views, so a folder and a view may share a name
        /// under one parent.
        /// </summary>
        public static string CheckViewName = @"SELECT FIRST 1 1 FROM ""ViewTree"" 
                                                    WHERE ""view_id"" IS NOT NULL 
                                                    AND (""parent_folder_id"" = @parentFolderId OR (""parent_folder_id"" IS NULL AND @parentFolderId IS NULL))
                                                    AND ""name"" = @name";
    }
}
