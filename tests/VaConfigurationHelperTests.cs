/*
 * Builds small configurations from XML strings, read the way the tool reads a file, and checks the
 * helper's next free ConfigID and port, module names, default IP and table-name lookups, plus the
 * tree from Program.CreateTree. Row writes one element per module, and Read wraps the rows in a
 * root and loads them into a DataSetConfig.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SolneDor.VAConfigurationTool.Tests
{
    public class VaConfigurationHelperTests
    {
        /// <summary>
        /// Without a schema, ReadXml infers one table per element name, so the table argument picks
        /// the table a row lands in, and ConfigID, Port and ModulPort become its columns.
        /// </summary>
        private static string Row(string table, string id, int port, int modulPort)
        {
            return $"<{table}><ConfigID>{id}</ConfigID><Port>{port}</Port><ModulPort>{modulPort}</ModulPort></{table}>";
        }

        private static DataSetConfig Read(params string[] rows)
        {
            // Read as the tool reads a configuration file: DataSet XML under one root element.
            var ds = new DataSetConfig();
            ds.ReadXml(new StringReader("<Config>" + string.Concat(rows) + "</Config>"));
            return ds;
        }

        [Fact]
        public void NextFreeConfigIdIsSmallestUnusedOverAllTables()
        {
            // IDs 0 and 1 sit in table A and 3 in table B, so 2 is the smallest gap only if the
            // search spans every table.
            var ds = Read(Row("A", "0", 1, 1), Row("A", "1", 1, 1), Row("B", "3", 1, 1));
            Assert.Equal(2, VaConfigurationHelper.GetNextFreeConfigID(ds));

            // A ConfigID that is not an integer makes the call throw rather than being skipped.
            Assert.Throws<FormatException>(() => VaConfigurationHelper.GetNextFreeConfigID(Read(Row("A", "x", 1, 1))));
        }

        [Fact]
        public void NextFreePortSkipsPortsAndModulPortsAfterStart()
        {
            // Port 60601 is used as a Port in A and 60602 as a ModulPort in B, so from start 0
            // both are passed over to reach 60603; from start 60700 the expected port is the next
            // one above the start.
            var ds = Read(Row("A", "0", 60601, 1), Row("B", "1", 2, 60602));
            Assert.Equal(60603, VaConfigurationHelper.GetNextFreePort(ds, 0));
            Assert.Equal(60701, VaConfigurationHelper.GetNextFreePort(ds, 60700));
        }

        [Fact]
        public void ModuleNameJoinsNameAndIdWithOneSpace()
        {
            Assert.Equal("LPR 3", VaConfigurationHelper.CreateModuleName("LPR", 3));
        }

        [Fact]
        public void DefaultIpIsAnIPv4Address()
        {
            Assert.True(IPAddress.TryParse(VaConfigurationHelper.GetDefaultIP(), out IPAddress ip));
            Assert.Equal(AddressFamily.InterNetwork, ip.AddressFamily);
        }

        [Fact]
        public void TableLookupsUseExactNameWithFallbacks()
        {
            var known = new DataTable("SolneDorLPRConfig");
            Assert.Equal(ConfigType.LPR, VaConfigurationHelper.GetConfigTypeByTableName(known));
            Assert.Equal(1, VaConfigurationHelper.GetImageIndexByTableType(known));
            Assert.Equal(5, VaConfigurationHelper.GetNodeImageIndex(known));
            Assert.Equal(9, VaConfigurationHelper.GetSelectedNodeImageIndex(known));

            // A name missing from the lookup and a lowercase copy of a known name both fall back
            // to UNKNOWN and images 0, 4 and 8, so the match is case-sensitive.
            foreach (string name in new[] { "NotInLookup", "solnedorlprconfig" })
            {
                var unknown = new DataTable(name);
                Assert.Equal(ConfigType.UNKNOWN, VaConfigurationHelper.GetConfigTypeByTableName(unknown));
                Assert.Equal(0, VaConfigurationHelper.GetImageIndexByTableType(unknown));
                Assert.Equal(4, VaConfigurationHelper.GetNodeImageIndex(unknown));
                Assert.Equal(8, VaConfigurationHelper.GetSelectedNodeImageIndex(unknown));
            }
        }

        [Fact]
        public void ConfigurationTreeHasCategoryPerTableAndModuleNodePerRow()
        {
            var ds = Read(Row("SolneDorLPRConfig", "3", 1, 1), Row("Other", "5", 1, 1));
            // Machine is set before CreateTree because each module node copies it when it is
            // built.
            ds.Machine = "M";
            var tree = Program.CreateTree(ds);

            Assert.Equal(2, tree.Count);
            Assert.Equal("SolneDorLPRConfig", tree[0].Text);
            Assert.True(tree[0].IsCategory);
            var node = Assert.IsType<TreeNodeCS>(Assert.Single(tree[0].Nodes));
            Assert.Equal("LPR 3", node.Text);
            Assert.Same(ds.Tables[0].Rows[0], node.MyData);
            Assert.Equal(ConfigType.LPR, node.MyType);
            Assert.Equal("M", node.Machine);
            Assert.False(node.IsPlacebo);
            Assert.Equal(5, node.ImageIndex);
            Assert.Equal(9, node.SelectedImageIndex);
        }
    }
}
