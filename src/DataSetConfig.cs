/*
 * A DataSet extended with path, file name and machine strings, all empty by default.
 */
using System.Data;

namespace SolneDor.VAConfigurationTool
{
    public class DataSetConfig : DataSet
    {
        public string Path = "";
        public string FileName = "";
        public string Machine = "";

        public DataSetConfig() : base()
        {
        }
    }
}
