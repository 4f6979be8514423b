/*
 * A TreeNode that also holds a DataRow, category and placebo flags, a machine string and a
 * ConfigType, initially UNKNOWN.
 */
using System.Data;
using System.Windows.Forms;

namespace SolneDor.VAConfigurationTool
{
    public class TreeNodeCS : TreeNode
    {
        public DataRow MyData;
        public bool IsCategory;
        public string Machine = "";
        public bool IsPlacebo = true;
        public ConfigType MyType = ConfigType.UNKNOWN;

        public TreeNodeCS(string name) : base(name)
        {
        }
    }
}
