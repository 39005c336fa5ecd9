/*
 * Keeps the SQL Server text for each folder and view tree operation as string members, which
 * MsSqlQueryProvider hands out unchanged. Two builders also generate multi-row INSERT statements
 * with numbered parameters. Callers run each text as one batch and bind the @-named parameters it
 * uses, such as @folderId, @viewId, @parentFolderId and @positionId. The move and edit batches
 * follow one sequence: read the node's current parent and position, shift siblings by one to open
 * or close a slot, then write the new parent and position. Where a parent may be the root, the
 * texts test NULL with IS NULL, because = NULL is never true.
 */
using System.Linq;
using System.Text;

namespace OBROVIK.DataAccess.Data.DeviceListView.Query
{
	/// <summary>
	/// Holds the SQL texts for the folder and view tree. Every node of the tree is a row in
	/// [ViewTree] that carries either a folder_id or a view_id. Siblings share a parent_folder_id,
	/// where NULL means the root. Their [position] values are meant to run 1..n without gaps, and
	/// the move texts below shift neighbours up or down by one to keep that.
	/// </summary>
	public class Queries
	{ 
        #region selects
	    public const string InsertViewFolder = @"
									DECLARE @table table (id int)                                                   

								    INSERT INTO [DeviceListFolder]
                                                                ([is_custom_folder]) 
                                                                OUTPUT  INSERTED.folder_id into @table
                                                                VALUES(@isCustom)

								    INSERT INTO [ViewTree] ([folder_id], [parent_folder_id], [name], [position])
									VALUES 
                                                    ((SELECT id from @table),
                                                    @parentFolder, 
                                                    @folderName,
                                                    CASE 
                                                        WHEN @parentFolder IS NULL THEN COALESCE((SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL),1)
									    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @parentFolder),1)
									END);                                                     
                                                    SELECT id from @table
                                                    ";

	    public const string UpdateViewFolderName = @" 
                                                        IF((SELECT is_custom_folder FROM DeviceListFolder WHERE folder_id = @folderId) = 1 )
                                                        BEGIN
                                                            UPDATE [ViewTree] 
                                                            SET [name] = @folderName 
                                                            WHERE folder_id = @folderId;
                                                        END                                                   
                                                    ";

	    public const string DeleteFolder = @"       WITH Results AS (SELECT
                                                      [ViewTree].[folder_id]
                                                      FROM ViewTree 
                                                      WHERE [ViewTree].[folder_id] = @folderId              
					                                      UNION ALL                 
					                                      SELECT
                                                        vt.folder_id
                                                       FROM ViewTree AS vt    
                                                       JOIN Results
                                                          ON vt.parent_folder_id = Results.folder_id  
                                                    )

						                   DELETE FROM [ViewTree]
                                                   WHERE [folder_id] IN (SELECT [folder_id] FROM Results) 
						                      OR [view_id] IN (SELECT [view_id] FROM [ViewTree] WHERE parent_folder_id IN (SELECT [folder_id] FROM Results))";

	    public const string UpdateParentFolder = @" DECLARE @id INT;
						                  DECLARE @i INT = 1;  
						                  DECLARE nodes CURSOR FOR SELECT [node_id]
							                                      FROM [ViewTree] 
                                                                            WITH (UPDLOCK)
						                      WHERE [parent_folder_id] = @folderId
						                      ORDER BY [position] ASC;
								
						                   OPEN nodes;
						                   FETCH NEXT FROM nodes INTO @id;
						                   WHILE @@FETCH_STATUS = 0
							                BEGIN
												
						                      UPDATE [ViewTree] SET [position] = @i WHERE [node_id] = @id;
						                      SET @i = @i+1;
						                      FETCH NEXT FROM nodes INTO @id;
						                   END
						                   CLOSE nodes;";
	    public const string GetParentFoldeId = "SELECT parent_folder_id FROM ViewTree WHERE folder_id = @folderId";
	    /// <summary>
	    /// Returns no row for an unknown view id, and a NULL value for a view at the root.
	    /// </summary>
	    public const string GetParentFoldeIdByViewId = "SELECT parent_folder_id FROM ViewTree WHERE view_id = @id";

		public const string GetViewFolderWithViews =
		@"WITH folders
                                                    AS
                                                    (SELECT
                                                        [DeviceListFolder].[folder_id]
                                                       ,[ViewTree].[name]
                                                       ,[DeviceListFolder].[is_custom_folder]
                                                       ,[ViewTree].[parent_folder_id]  
					                                       ,[ViewTree].[position] 
                                                       ,0 AS lvl
                                                      FROM DeviceListFolder 
					                                      JOIN ViewTree ON  [ViewTree].[folder_id] = [DeviceListFolder].[folder_id]
                                                      WHERE [DeviceListFolder].[folder_id] = @folderId               
					                                      UNION ALL                 
					                                      SELECT
                                                        dlf.folder_id
                                                       ,vt.name
                                                       ,dlf.is_custom_folder
                                                       ,vt.parent_folder_id
					                                       ,vt.position
                                                       ,folders.lvl + 1 AS lvl
                                                       FROM ViewTree AS vt
					                                       JOIN DeviceListFolder AS dlf  ON  vt.folder_id = dlf.folder_id     
                                                       JOIN folders
                                                          ON vt.parent_folder_id = folders.folder_id     
	                                                    )
                                                    SELECT
                                                     * 				 
                                                    FROM folders";

        public const string GetFolderId = @"select folder_id from DeviceListFolder where folder_id = @id";

        /// <summary>
        /// Creates a view and its tree node, but only at the root or inside a custom folder.
        /// Otherwise nothing is inserted and no result set is returned, so callers reading an id
        /// get none.
        /// </summary>
        public const string InsertView = @"DECLARE @id INT;
						   DECLARE @table table (id int);  

						   IF (@folderId IS NULL OR 
                                             (SELECT [is_custom_folder] 
                                               FROM [DeviceListFolder] EditView
                                                WHERE [folder_id] = @folderId) = 1) 
                                            BEGIN
                                                INSERT INTO [DeviceListView]([view_type], [constraints_json]) 
                                                OUTPUT INSERTED.view_id into @table
                                                VALUES(@view_type, @constraintsJson)

							INSERT INTO [ViewTree] ([view_id], [parent_folder_id], [name], [position])
						    VALUES (
                                                    (SELECT id from @table), 
                                                    @folderId, 
                                                    @viewName,
                                                     CASE 
                                                        WHEN @folderId IS NULL THEN COALESCE((SELECT MAX (position)+1 FROM ViewTree WHERE [parent_folder_id] IS NULL),1)
									    ELSE COALESCE((SELECT MAX(position)+1 FROM ViewTree WHERE [parent_folder_id] = @folderId),1)
									END)
                                            SELECT id from @table;                                         
                                        END";

	    public const string CountOfCopiesView = @" SELECT Count(*) AS count FROM ViewTree WHERE (parent_folder_id = @parentFolderId OR (parent_folder_id IS NULL AND @parentFolderId IS NULL)) AND view_id IS NOT NULL AND [name] LIKE @endName";

	    /// <summary>
	    /// Prefix for AddViewDevices. It ends right after VALUES, and each appended tuple supplies
	    /// view_id and device_id in that column order.
	    /// </summary>
	    public const string InsertViewDevices = @"INSERT INTO [ViewDevices]([view_id], [device_id])VALUES";	

	    public static string AddViewColumns(int columnsCount)
	    {
		    // Starts from InsertViewColumns, which is declared further down. A const is resolved
		    // at compile time, so where it sits in the class does not matter.
		    StringBuilder str = new StringBuilder(InsertViewColumns);
		    for (int i = 0; i < columnsCount; i++)
		    {
			    // SQL Server accepts at most 1000 rows in one VALUES list and 2100 parameters per
			    // command. With three parameters per row, about 700 rows is the practical limit
			    // here.
			    str.Append($"(@viewId{i}, @value{i}, @order{i}),");
		    }
		    // Trims the trailing comma after the last row. This assumes at least one row was
		    // appended, so columnsCount must be 1 or more.
		    str.Length -= 1;//remove last virgul
		    // Builds new text on each call, so the number of tuples always matches the argument
		    // passed.
		    return str.ToString();
	    }

	    public static string AddViewDevices(int devicesCount)
	    {
		    StringBuilder str = new StringBuilder(InsertViewDevices);
		    for (int i = 0; i < devicesCount; i++)
		    {
			    // Every row gets its own numbered @viewIdN, so the caller binds a view id per row
			    // even when all rows belong to one view.
			    str.Append($"(@viewId{i}, @value{i}),");
		    }
		    // Drops the comma after the last tuple. As in AddViewColumns, this needs a
		    // devicesCount of at least 1.
		    str.Length -= 1;//remove last virgul
		    return str.ToString();

	    }
        /// <summary>
        /// Prefix used by AddViewColumns. Its column list fixes the tuple order: view_id,
        /// column_id, column_order.
        /// </summary>
        public const string InsertViewColumns = @"INSERT INTO [ViewColumns]([view_id], [column_id], [column_order])VALUES"; 
	    
		private const string UpdateOldFolder =
			@"
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position";

		/// <summary>
		/// Loads the folder's current parent and position into variables that the caller's batch
		/// must declare. If no row matches, the variables keep whatever values they held before.
		/// </summary>
		private const string GetParetntFolderAndPosition =
			@"SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId";

		/// <summary>
		/// The view counterpart of GetParetntFolderAndPosition, matched on view_id instead of
		/// folder_id. The same rule holds for undeclared variables and for ids that match no row.
		/// </summary>
		private const string GetParetntFolderAndPositionView =
			@"SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  view_id = @viewId";

		/// <summary>
		/// Runs only when the view is at the root or under a custom folder. It then removes the
		/// view row and its device links. The view's [ViewTree] node and its [ViewColumns] rows
		/// stay in place.
		/// </summary>
		public const string DeleteView = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) 
                                        BEGIN
                                            DELETE FROM [DeviceListView] WHERE view_id = @id;
                                            DELETE FROM [ViewDevices] WHERE view_id = @id;
                                        END";

		public const string DeleteViewDevices = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewDevices] WHERE view_id = @id";

		/// <summary>
		/// Same guard as DeleteViewDevices, but it removes the view's rows in [ViewColumns]. The
		/// view row and its tree node stay. It is the only text in this class that deletes from
		/// [ViewColumns].
		/// </summary>
		public const string DeleteViewColumns = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) DELETE FROM [ViewColumns] WHERE view_id = @id";

		/// <summary>
		/// Edits a dynamic view. If its parent changes, it first moves the view to the end of the
		/// new parent and closes the gap in the old one. Its type, constraints and name are updated
		/// only when the new parent is the root or a custom folder. The move itself is not guarded
		/// by that check.
		/// </summary>
		public static string EditDynamicView = @"    DECLARE @current_parent_folder INT;      
                                                      DECLARE @current_position INT;                                            
                                                      
                                                      SELECT 
                                                            @current_parent_folder = [parent_folder_id] ,
                                                            @current_position = [position]
                                                      FROM [ViewTree] WITH (UPDLOCK)
                                                      WHERE  view_id = @viewId
                                                    
                                                        IF(@current_parent_folder != @parentFolderId 
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL)
                                                        )
                                                        BEGIN
	                                                        --set new parent folder and new position
                                                            UPDATE [ViewTree]
                                                            SET [parent_folder_id] = @parentFolderId, 
                                                            [position] = COALESCE(
                                                                (SELECT MAX(position)+1 FROM [ViewTree] WITH (UPDLOCK) WHERE ([parent_folder_id] = @parentFolderId OR (@parentFolderId IS NULL AND [parent_folder_id] IS NULL))),1)
	                                                        WHERE [view_id] = @viewId;
	
	                                                        --update old folder 
                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position 
                                                            AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
                                                            SET [position] = [position] - 1
                                                            WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) 
                                                            AND [position] > @current_position;
                                                        END 

                                                        IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder] 
                                                        FROM [DeviceListFolder] 
                                                        WHERE [folder_id] = @parentFolderId) = 1) 
                                                        BEGIN
                                                            UPDATE [DeviceListView] 
                                                            SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                            WHERE view_id = @viewId; 

                                                            UPDATE [ViewTree] SET [name] = @viewName WHERE view_id = @viewId;
                                                        END ";
		
		public static string EditView = @"    IF (@parentFolderId IS NULL OR 
                                                        (SELECT [is_custom_folder] 
                                                        FROM [DeviceListFolder] 
                                                        WHERE [folder_id] = @parentFolderId) = 1) 
                                                       BEGIN
                                                            UPDATE [DeviceListView] 
                                                            SET [view_type] = @view_type, [constraints_json] = @constraintsJson
                                                            WHERE view_id = @viewId; 

                                                            UPDATE [ViewTree] SET [name] = @viewName WHERE view_id = @viewId;
                                                       END  ";
		
		public static string MoveView = @"        
                                                    DECLARE @current_parent_folder INT;
                                                    DECLARE @current_position INT;
                                                    DECLARE @nodeId INT;
                                                    DECLARE @tempPosition INT;

                                                   SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  view_id = @viewId

                                                        --change new folder
                                                        IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                        BEGIN
 
                                                            UPDATE [ViewTree]
                                                            SET [position] = (SELECT MAX([position])+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                            WHERE [view_id] = @viewId

                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
                                                            SET [position] = [position] - 1
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  
                                         
                                                        END
                                                        --calculate new position
                                                        SELECT
	                                                        @tempPosition = position
                                                        FROM (
	                                                        SELECT 
		                                                      ROW_NUMBER() OVER (ORDER BY position) AS RowNumber,
		                                                      position
	                                                        FROM ViewTree
	                                                        WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) 
                                                            ) AS v
                                                        WHERE RowNumber = @positionId;

                                                        IF(@tempPosition IS NULL)
                                                            BEGIN
                                                                SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                                FROM [ViewTree]  
                                                                WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) ;
                                                            END
                                                        ELSE
                                                            BEGIN
                                                                SET @positionId = @tempPosition;
                                                            END

	                                                    
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END                                                                                                           
	
	                                                    --set new parent folder and new position
                                                        UPDATE [ViewTree]
                                                        SET [parent_folder_id] = @parentFolderId, 
                                                        [position] = @positionId 
                                                        WHERE [view_id] = @viewId 
	
                                                        --update old folder
                                                        IF(@current_parent_folder != @parentFolderId
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                        BEGIN
                                                            
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                        END                                            
                                                       
                                                        ";

		public static string UpdateFolder =
			@"	  
                                                        DECLARE @current_parent_folder INT;
                                                        DECLARE @current_position INT;
                                                        DECLARE @nodeId INT;
                                                        DECLARE @tempPosition INT;

                                                        SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId  

                                                        --change new folder
                                                        IF(@current_parent_folder = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL))
                                                        BEGIN
 
                                                            UPDATE [ViewTree]
                                                            SET [position] = (SELECT MAX([position])+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@current_parent_folder IS NULL AND @parentFolderId IS NULL)))
                                                            WHERE [folder_id] = @folderId 
 
                                                            SELECT 1 
                                                            FROM [ViewTree] WITH (UPDLOCK)
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  

                                                            UPDATE [ViewTree] 
                                                            SET [position] = [position] - 1
                                                            WHERE [position] > @current_position AND ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL))  
                                         
                                                        END
                                                    
                                                        --calculate new position
                                                        SELECT
	                                                        @tempPosition = position
                                                        FROM (
	                                                        SELECT 
		                                                        ROW_NUMBER() OVER (ORDER BY position) AS RowNumber,
		                                                        position
	                                                        FROM ViewTree
	                                                        WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)) 
                                                        ) AS v
                                                        WHERE RowNumber = @positionId;

                                                        IF(@tempPosition IS NULL)
                                                            BEGIN
                                                                SELECT @positionId = COALESCE(MAX([position])+1, 1)
                                                                FROM [ViewTree]  
                                                                WHERE (parent_folder_id = @parentFolderId OR (@parentFolderId IS NULL AND parent_folder_id IS NULL)); 
                                                            END
                                                        ELSE
                                                            BEGIN
                                                               SET @positionId = @tempPosition;
                                                            END

	                                                    
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END                                                                                                           
	
	                                                    --set new parent folder and new position
                                                        UPDATE [ViewTree]
                                                        SET [parent_folder_id] = @parentFolderId, 
                                                        [position] = @positionId 
                                                        WHERE [folder_id] = @folderId  
	
                                                        --update old folder
                                                        IF(@current_parent_folder != @parentFolderId
                                                            OR (@current_parent_folder IS NULL AND @parentFolderId IS NOT NULL) 
                                                            OR (@current_parent_folder IS NOT NULL AND @parentFolderId IS NULL))
                                                        BEGIN
                                                            
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position
                                                        END                                          
                                                        ";

		
		public static string UpdateParentFolderId =
			@" DECLARE @current_parent_folder INT;
                                                        DECLARE @current_position INT;                                                        
             
                                                            SELECT 
                                                            @current_parent_folder = [parent_folder_id] , 
                                                            @current_position=[position] 
                                                            FROM [ViewTree] UPDLOCK
                                                            WHERE  folder_id = @folderId
                                                       	
	                                                        --set new parent folder and new position
                                                            UPDATE [ViewTree]
                                                            SET [parent_folder_id] = @parentFolderId, 
                                                            [position] = COALESCE(
                                                            (SELECT MAX(position)+1 FROM [ViewTree] WHERE ([parent_folder_id] = @parentFolderId OR (@parentFolderId IS NULL AND [parent_folder_id] IS NULL))),1)
                                                            WHERE [folder_id] = @folderId 
	                                       
	                                                            --update old folder
                                                                
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position

                                                UPDATE [ViewTree] 
                                                SET [position] = [position] - 1
                                                WHERE ([parent_folder_id] = @current_parent_folder OR ([parent_folder_id] IS NULL AND @current_parent_folder IS NULL)) AND [position] > @current_position                                                  
                                                            ";


		public static string SelectViewByFolderIdWithViewTypeFilter =
			@"SELECT 
                                                         d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id
                                                        WHERE v.parent_folder_id = @id AND d.view_id NOT IN (@viewIds)";

        public const string SelectViewByViewIdQuery = @"SELECT 
                                                        d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id 
                                                        WHERE d.view_id = @id";

	    public const string SelectViewByFolderIdQuery = @"SELECT 
                                                         d.view_id AS view_id, 
                                                        v.name AS view_name, 
                                                        d.view_type AS view_type, 
                                                        d.constraints_json AS constraints_json,
                                                        v.parent_folder_id AS parent_folder_id, 
                                                        v.position AS position
                                                        FROM [DeviceListView] as d
                                                        Join [ViewTree] as v On d.view_id = v.view_id
                                                        WHERE v.parent_folder_id = @id";

		/// <summary>
		/// Root-level view nodes only. The parent is NULL and view_id is set.
		/// </summary>
		public const string SelectRootViews =
			@"SELECT 
                                                [ViewTree].[view_id] AS view_id,
                                                [ViewTree].[name] AS view_name,
                                                [ViewTree].[parent_folder_id] AS parent_folder_id,
                                                [ViewTree].[position] AS position
                                                FROM [ViewTree]
                                                WHERE [ViewTree].[parent_folder_id] IS NULL AND [view_id] IS NOT NULL";
	    
		/// <summary>
		/// Returns no row for an unknown view id, and a NULL value for a view at the root.
		/// </summary>
		public const string SelectViewFolderIdQuery = @"SELECT [parent_folder_id] FROM [ViewTree] WHERE [view_id]=@id";

	    /// <summary>
	    /// The inner join drops links to device ids that no longer have a row in [Device].
	    /// </summary>
	    public const string SelectDevicesByViewId = @"
SELECT v.[device_id] 
FROM [ViewDevices] v
    INNER JOIN [Device] d ON d.device_id=v.device_id
WHERE v.[view_id]=@id";
        
        /// <summary>
        /// Column ids are returned in their stored column_order.
        /// </summary>
        public const string SelectColumnsByViewId = @"SELECT [column_id] FROM [ViewColumns] WHERE [view_id]=@id ORDER BY [column_order]";

	    /// <summary>
	    /// Ends with an open parenthesis. The caller appends the id list and the closing ")" before
	    /// running it.
	    /// </summary>
	    public const string CheckDeviceExistance = @"SELECT COUNT(*) FROM [Device] WHERE [device_id] IN ( ";

	    /// <summary>
	    /// Only the guard condition, with no statement after it. It is valid SQL only once the
	    /// caller appends the statement to run when the guard holds.
	    /// </summary>
	    public const string FolderIsCustom = @"IF (EXISTS (SELECT [ViewTree].[view_id] 
                                FROM [ViewTree] INNER JOIN [DeviceListFolder] ON [DeviceListFolder].[folder_id] = [ViewTree].[parent_folder_id] 
                                WHERE [DeviceListFolder].[is_custom_folder] = 1 AND ViewTree.view_id = @id)
                    OR EXISTS(SELECT [view_id]
                                FROM [ViewTree]
                                WHERE [parent_folder_id] IS NULL AND view_id = @id)) ";

	    /// <summary>
	    /// Returns 0 or 1, since view_id identifies a single view row.
	    /// </summary>
	    public const string IsViewExists = @"SELECT COUNT(*) FROM [DeviceListView] where view_id = @id";

	    public const string UpdateNewFolder = @"
                                                IF(@parentFolderId IS NULL)
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE[parent_folder_id] IS NULL AND [position] >= @positionId 

                                                UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                    WHERE [parent_folder_id] IS NULL AND [position] >= @positionId
                                                END
                                                ELSE
                                                BEGIN
                                                SELECT 1 
                                                FROM [ViewTree] WITH (UPDLOCK)
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId

                                                    UPDATE [ViewTree] 
                                                    SET [position] = [position] + 1 
                                                WHERE [parent_folder_id] = @parentFolderId AND [position] >= @positionId
                                                END";

    #endregion

    /// <summary>
    /// Lists every folder with the name and position taken from its tree node. Folders without a
    /// [ViewTree] row are left out by the inner join.
    /// </summary>
    public const string SelectFolders =
			@"Select 
                                            d.folder_id, 
                                            v.name AS folder_name,
                                            d.is_custom_folder, 
                                            v.parent_folder_id, 
                                            v.position 
                                            From [DeviceListFolder] as d 
                                            Join [ViewTree] as v On d.folder_id = v.folder_id";

	    /// <summary>
	    /// Every device id in [Device], with no filter. Without ORDER BY, the rows come in whatever
	    /// order the server returns.
	    /// </summary>
	    public const string SelectAllDeviceIds = "SELECT [device_id] FROM [Device]";

	    /// <summary>
	    /// Returns every tree node, folders and views alike. Folder rows get a NULL view_type from
	    /// the LEFT JOIN. SQL Server sorts NULL first in ascending order, so root nodes come first,
	    /// each parent's children in position order.
	    /// </summary>
	    public const string SelectAllFolders =
			@"SELECT  
                                                v.name AS name, 
                                                v.folder_id AS folder_id,
                                                v.position AS position,
						    v.view_id AS view_id,
						    v.parent_folder_id AS parent_folder_id,
                                                d.view_type AS view_type
                                                FROM [ViewTree] AS v 
                                                LEFT JOIN [DeviceListView] as d On v.view_id = d.view_id
                                                ORDER BY v.parent_folder_id, v.position";

	    /// <summary>
	    /// Returns a row when a node with the same [type] value and the same name already exists
	    /// under the same parent, with NULL matching NULL for the root. No row means the name is
	    /// free.
	    /// </summary>
	    public static string CheckFolderName =
			@"SELECT TOP 1 1 
                                                    FROM [ViewTree] 
                                                    WHERE [type] = 1 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";

	    /// <summary>
	    /// Same check as CheckFolderName, filtered on the other [type] value.
	    /// </summary>
	    public static string CheckViewName =
			@"SELECT TOP 1 1  
                                                    FROM [ViewTree] 
                                                    WHERE [type] = 2 
                                                    AND ([parent_folder_id] = @parentFolderId OR ([parent_folder_id] IS NULL AND @parentFolderId IS NULL)) 
                                                    AND [name] = @name ";

	    /// <summary>
	    /// Uses double-quoted identifiers, which SQL Server reads as names only while
	    /// QUOTED_IDENTIFIER is ON, the default for SqlClient connections.
	    /// </summary>
	    public const string SelectDynamicViews =
			@"
SELECT d.""view_id"", v.""name"" AS view_name, d.""view_type"", d.""constraints_json"", v.""parent_folder_id"",  v.""position""
FROM ""DeviceListView"" as d
    INNER JOIN ""ViewTree"" as v On d.""view_id"" = v.""view_id ""
WHERE d.""view_type"" in (1, 4)";
        
	    public const string SelectStaticViewsIdsThatContainDevice =
			@"
SELECT vd.""view_id""
FROM ""ViewDevices"" vd
WHERE vd.""device_id""=@deviceId";
	}
}
