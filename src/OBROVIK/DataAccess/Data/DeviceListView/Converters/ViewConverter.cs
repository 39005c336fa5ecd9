/*
 * Turns forward-only data reader rows from the device list view queries into folder models, view
 * models and tree nodes. Each reader method either reads until Read returns false or looks only at
 * the first row. Trees are built in two steps: rows first become a flat list, and then
 * parent_folder_id links them, either into FolderModel.Subfolders or, through BuildTree, into
 * FolderNode.Nodes. SetView and the data access overload of GetViewTreeWithNodes also call back
 * into ViewDataAccess to fetch views.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.DeviceList.ViewModels.Node;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OBROVIK.DataAccess.Data.DeviceListView.Converters
{
    /// <summary>
    /// Turns the rows of the view tree queries into folders, views and tree nodes.
    /// </summary>
    internal class ViewConverter
    {
        /// <summary>
        /// Reads a folder and its descendant folders; each folder is also attached to its parent
        /// when the parent is among the rows.
        /// </summary>
        internal static IEnumerable<FolderModel> GetViewTree(IDataReader reader)
        {
            // Every row is collected before any linking, so a child row that arrives before its
            // parent row still gets attached.
            var folders = new List<FolderModel>();
            while (reader.Read())
            {
                folders.Add(new FolderModel
                {
                    Id = reader.GetInt32(reader.GetOrdinal("folder_id")),
                    Name = reader.GetStringNullable("name"),
                    CustomView = IsTrue(reader, "is_custom_folder"),
                    ParentFolder = reader.GetIntNullable("parent_folder_id"),
                    Position = reader.GetIntNullable("position") ?? 0
                });
            }

            // The returned list stays flat and holds every folder, nested ones included; a folder
            // whose parent is not among the rows is not attached anywhere.
            foreach (var folder in folders.Where(f => f.ParentFolder.HasValue))
            {
                var parent = folders.FirstOrDefault(f => f.Id == folder.ParentFolder.Value);
                if (parent != null)
                {
                    // The indexer is used instead of Add, so a repeated folder id replaces the
                    // earlier entry rather than throwing.
                    parent.Subfolders[folder.Id] = folder;
                }
            }

            return folders;
        }

        /// <summary>
        /// Loads the views of the folder and of all its subfolders.
        /// </summary>
        internal static void SetView(ViewDataAccess viewDataAccess, FolderModel folder)
        {
            if (folder == null)
            {
                return;
            }

            // Each folder in the tree issues its own GetViews call, so a tree of n folders costs n
            // queries. Views with equal positions keep the order GetViews returned them in.
            folder.Views = viewDataAccess.GetViews(folder.Id).OrderBy(v => v.Position).ToList();
            foreach (var subfolder in folder.Subfolders.Values)
            {
                SetView(viewDataAccess, subfolder);
            }
        }

        /// <summary>
        /// Builds the whole tree from rows that hold either a folder_id or a view_id, and returns
        /// the root nodes.
        /// </summary>
        internal static IEnumerable<Node> GetViewTreeWithNodes(IDataReader reader)
        {
            var nodes = new List<Node>();
            while (reader.Read())
            {
                // The folder_id column decides the node kind, so a row that has both a folder_id
                // and a view_id becomes a folder.
                var folderId = reader.GetIntNullable("folder_id");
                Node node;
                if (folderId.HasValue)
                {
                    node = new FolderNode { Id = folderId.Value };
                }
                else
                {
                    // A missing view_id gives 0, and a missing view_type is cast from 0.
                    node = new ViewNode
                    {
                        Id = reader.GetIntNullable("view_id") ?? 0,
                        Type = (ViewType)(reader.GetIntNullable("view_type") ?? 0)
                    };
                }

                node.Name = reader.GetStringNullable("name");
                node.ParentFolder = reader.GetIntNullable("parent_folder_id");
                // A NULL position becomes 0, so such nodes sort ahead of positioned ones in
                // BuildTree.
                node.Position = reader.GetIntNullable("position") ?? 0;
                nodes.Add(node);
            }

            // The folder nodes are taken out of the same list, so the parents in the tree are the
            // same instances that are also sorted as nodes.
            return BuildTree(nodes.OfType<FolderNode>(), nodes);
        }

        /// <summary>
        /// Builds the tree from the given folders and the views read through the data access,
        /// leaving out the given views.
        /// </summary>
        internal static IEnumerable<Node> GetViewTreeWithNodes(ViewDataAccess viewDataAccess, IEnumerable<FolderNode> folders, IEnumerable<BasicListViewValue> views)
        {
            // A null views argument means nothing is excluded.
            var ignoredViews = views?.ToList() ?? new List<BasicListViewValue>();
            // Root views are filtered here by comparing each value cast to int with the view ids.
            var ignoredIds = ignoredViews.Select(v => (int)v).ToList();
            var folderList = folders.ToList();
            var nodes = new List<Node>(folderList);

            // Only root views are filtered locally; views inside folders are excluded by the
            // GetViewsNode overload that takes the list.
            nodes.AddRange(viewDataAccess.GetRootViews().Where(v => !ignoredIds.Contains(v.Id)));
            foreach (var folder in folderList)
            {
                // With an empty exclusion list, the overload without the list is called.
                nodes.AddRange(ignoredViews.Any()
                    ? viewDataAccess.GetViewsNode(folder.Id, ignoredViews)
                    : viewDataAccess.GetViewsNode(folder.Id));
            }

            // folderList is materialised once, so the folder instances added to nodes are the same
            // ones BuildTree uses as parents.
            return BuildTree(folderList, nodes);
        }

        /// <summary>
        /// Reads the folders with their tree data.
        /// </summary>
        internal static IEnumerable<FolderNode> GetFolders(IDataReader reader)
        {
            var folders = new List<FolderNode>();
            while (reader.Read())
            {
                folders.Add(new FolderNode
                {
                    Id = reader.GetInt32(reader.GetOrdinal("folder_id")),
                    Name = reader.GetStringNullable("folder_name"),
                    ParentFolder = reader.GetIntNullable("parent_folder_id"),
                    Position = reader.GetIntNullable("position") ?? 0
                });
            }

            return folders;
        }

        /// <summary>
        /// Parent folder id of the first row; no row or NULL (the root) gives 0.
        /// </summary>
        internal static int GetFolderId(IDataReader reader)
        {
            // Only the first row is consulted; any further rows are ignored.
            return reader.Read() ? reader.GetIntNullable("parent_folder_id") ?? 0 : 0;
        }

        /// <summary>
        /// Number of earlier copies: the counted names include the source view itself, so it is
        /// left out, and no earlier copy gives an empty string.
        /// </summary>
        internal static string GetCountViews(IDataReader reader)
        {
            if (!reader.Read() || reader.IsDBNull(0))
            {
                return string.Empty;
            }

            // Example: a count of 3 gives "2", a count of 1 gives 0 and so an empty string, and a
            // count of 0 gives -1 and so also an empty string.
            var copies = Convert.ToInt32(reader.GetValue(0)) - 1;
            return copies > 0 ? copies.ToString() : string.Empty;
        }

        internal static List<string> GetDevices(IDataReader reader)
        {
            var devices = new List<string>();
            while (reader.Read())
            {
                devices.Add(reader.GetString(reader.GetOrdinal("device_id")));
            }

            return devices;
        }

        /// <summary>
        /// Reads views of every type; a dynamic view gets its constraint back from the stored
        /// JSON.
        /// </summary>
        internal static IEnumerable<ViewModel> GetViewParameters(IDataReader reader)
        {
            var views = new List<ViewModel>();
            while (reader.Read())
            {
                ViewModel view;
                // A NULL or unrecognised view_type falls through to DefaultViewModel.
                switch ((ViewType)(reader.GetIntNullable("view_type") ?? 0))
                {
                    case ViewType.Dynamic:
                        // Null or empty JSON leaves Constraint null instead of being parsed.
                        var json = reader.GetStringNullable("constraints_json");
                        view = new DynamicViewModel
                        {
                            Constraint = string.IsNullOrEmpty(json) ? null : json.CreateFromJsonString<Utility.DomainModel.DeviceList.Constraint>()
                        };
                        break;
                    case ViewType.Static:
                        view = new StaticViewModel();
                        break;
                    case ViewType.DeletedDevices:
                        view = new DeletedDevicesViewModel();
                        break;
                    default:
                        view = new DefaultViewModel();
                        break;
                }

                view.Id = reader.GetInt32(reader.GetOrdinal("view_id"));
                view.Name = reader.GetStringNullable("view_name");
                view.FolderId = reader.GetIntNullable("parent_folder_id");
                // Position stays nullable here, unlike the node readers, which default it to 0.
                view.Position = reader.GetIntNullable("position");
                views.Add(view);
            }

            return views;
        }

        internal static IEnumerable<ViewNode> GetViewNode(IDataReader reader)
        {
            var nodes = new List<ViewNode>();
            // The column check is done once before the loop because every row has the same
            // columns; queries without view_type give ViewType.Default nodes.
            var hasType = HasColumn(reader, "view_type");
            while (reader.Read())
            {
                nodes.Add(new ViewNode
                {
                    Id = reader.GetInt32(reader.GetOrdinal("view_id")),
                    Name = reader.GetStringNullable("view_name"),
                    ParentFolder = reader.GetIntNullable("parent_folder_id"),
                    Position = reader.GetIntNullable("position") ?? 0,
                    Type = hasType ? (ViewType)(reader.GetIntNullable("view_type") ?? 0) : ViewType.Default
                });
            }

            return nodes;
        }

        /// <summary>
        /// First column of the first row; no row gives 0.
        /// </summary>
        internal static int GetId(IDataReader reader)
        {
            // A NULL first column also gives 0; Convert accepts whatever numeric type the provider
            // returns.
            return reader.Read() && !reader.IsDBNull(0) ? Convert.ToInt32(reader.GetValue(0)) : 0;
        }

        internal static bool NameExist(IDataReader reader)
        {
            // True as soon as the query returns any row; the row's values are not read.
            return reader.Read();
        }

        internal static List<int> GetViewsIds(IDataReader reader)
        {
            var ids = new List<int>();
            while (reader.Read())
            {
                // Convert.ToInt32 accepts any numeric type the provider uses for view_id.
                ids.Add(Convert.ToInt32(reader.GetValue(reader.GetOrdinal("view_id"))));
            }

            return ids;
        }

        internal static List<ColumnsTypes> GetColumns(IDataReader reader)
        {
            var columns = new List<ColumnsTypes>();
            while (reader.Read())
            {
                // The number is cast to ColumnsTypes without a range check, so values with no
                // named member are kept as they are.
                columns.Add((ColumnsTypes)Convert.ToInt32(reader.GetValue(reader.GetOrdinal("column_id"))));
            }

            return columns;
        }

        /// <summary>
        /// Puts every node under its parent folder, ordered by position, and returns the nodes
        /// that have no parent among the folders.
        /// </summary>
        private static IEnumerable<Node> BuildTree(IEnumerable<FolderNode> folders, IEnumerable<Node> nodes)
        {
            // ToDictionary throws on duplicate folder ids, so each folder may appear only once.
            var folderById = folders.ToDictionary(f => f.Id);
            var roots = new List<Node>();
            // OrderBy is stable, so nodes with equal positions keep their input order both in each
            // folder's Nodes and in the root list.
            foreach (var node in nodes.OrderBy(n => n.Position))
            {
                // A node whose parent id is not among the given folders becomes a root, so leaving
                // a folder out lifts its children to the top level.
                if (node.ParentFolder.HasValue && folderById.TryGetValue(node.ParentFolder.Value, out var parent))
                {
                    parent.Nodes.Add(node);
                }
                else
                {
                    roots.Add(node);
                }
            }

            return roots;
        }

        private static bool IsTrue(IDataReader reader, string column)
        {
            var ordinal = reader.GetOrdinal(column);
            // NULL counts as false; otherwise Convert.ToBoolean reads a boolean value or a numeric
            // one, where non-zero means true.
            return !reader.IsDBNull(ordinal) && Convert.ToBoolean(reader.GetValue(ordinal));
        }

        private static bool HasColumn(IDataReader reader, string column)
        {
            for (var i = 0; i < reader.FieldCount; i++)
            {
                // Column names are matched ignoring case.
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
