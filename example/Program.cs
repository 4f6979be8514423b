/*
 * Reads a DataSet XML configuration named by the first argument and stamps it with its folder,
 * file name and machine name. CreateTree then turns it into a two-level tree, and Main prints each
 * category with its module nodes. Last, it asks the helper for the next free ConfigID, the next
 * free port after an optional start port, and a default IP.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SolneDor.VAConfigurationTool
{
    /// <summary>
    /// Plays the library's caller: loads a configuration, shows it as a tree and picks the values for a new module.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example.exe CONFIGFILE [LASTPORT]");
                return;
            }

            var ds = new DataSetConfig();
            ds.ReadXml(args[0]);
            ds.Path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(args[0]));
            ds.FileName = System.IO.Path.GetFileName(args[0]);
            ds.Machine = Environment.MachineName;
            // Without a second argument the port search starts from 0, and a non-integer argument
            // makes int.Parse throw FormatException.
            int lastport = args.Length > 1 ? int.Parse(args[1]) : 0;

            List<TreeNodeCS> tree = CreateTree(ds);
            // Index i pairs each category with ds.Tables[i], which holds because CreateTree adds
            // exactly one category per table, in the order the tables are enumerated.
            for (int i = 0; i < tree.Count; i++)
            {
                Print(tree[i], ds.Tables[i], "");
                foreach (TreeNodeCS node in tree[i].Nodes)
                {
                    Print(node, ds.Tables[i], "  ");
                }
            }

            Console.WriteLine($"Next free ConfigID: {VaConfigurationHelper.GetNextFreeConfigID(ds)}");
            Console.WriteLine($"Next free port: {VaConfigurationHelper.GetNextFreePort(ds, lastport)}");
            Console.WriteLine($"Default IP: {VaConfigurationHelper.GetDefaultIP()}");
        }

        /// <summary>
        /// A category node per table and, under it, a node per module row.
        /// </summary>
        public static List<TreeNodeCS> CreateTree(DataSetConfig ds)
        {
            var categories = new List<TreeNodeCS>();
            foreach (DataTable t in ds.Tables)
            {
                var category = new TreeNodeCS(t.TableName) { IsCategory = true };
                ConfigType type = VaConfigurationHelper.GetConfigTypeByTableName(t);
                foreach (DataRow dr in t.Rows)
                {
                    // The node text comes from the table's type and the row's ConfigID parsed as
                    // an integer, so a row whose ConfigID is not a whole number makes tree
                    // building throw.
                    category.Nodes.Add(new TreeNodeCS(VaConfigurationHelper.CreateModuleName(type.ToString(), int.Parse(dr["ConfigID"].ToString())))
                    {
                        // Each node keeps a reference to its row, and its image indices come from
                        // the table, so all rows of one table share the same images.
                        MyData = dr,
                        MyType = type,
                        Machine = ds.Machine,
                        IsPlacebo = false,
                        ImageIndex = VaConfigurationHelper.GetNodeImageIndex(t),
                        SelectedImageIndex = VaConfigurationHelper.GetSelectedNodeImageIndex(t),
                    });
                }

                categories.Add(category);
            }

            return categories;
        }

        private static void Print(TreeNodeCS node, DataTable t, string indent)
        {
            Console.WriteLine($"{indent}{node.Text}: type {node.MyType}, type image {VaConfigurationHelper.GetImageIndexByTableType(t)}, image {node.ImageIndex}, selected image {node.SelectedImageIndex}");
        }
    }
}
