/*
 * Finds free config IDs and ports by scanning every row of every table in a DataSetConfig, builds
 * module names and picks a local IPv4 address. It also maps table names to ConfigurationInfo
 * entries that supply image indexes and config types, with fixed fallbacks for names not in the
 * map.
 */
using System.Collections.Generic;
using System.Data;
using System.Net;

namespace SolneDor.VAConfigurationTool
{
    public static class VaConfigurationHelper
    {
        /// <summary>
        /// Returns the smallest non-negative ConfigID not used in any row of any table; with IDs 0,
        /// 1 and 3 it tries 0, 1 and 2 and returns 2. Every row needs a ConfigID column whose text
        /// int.Parse accepts, or the scan throws.
        /// </summary>
        public static int GetNextFreeConfigID(DataSetConfig ds)
        {
            int n = -1;
            bool rep = true;
            while (rep)
            {
                n++;
                rep = false;
                foreach (DataTable t in ds.Tables)
                {
                    foreach (DataRow dr in t.Rows)
                    {
                        if (n == int.Parse(dr["ConfigID"].ToString()))
                        {
                            rep = true;
                        }
                    }
                }
            }

            return n;
        }

        /// <summary>
        /// Returns the first port above lastport, or above 60600 when lastport is zero or negative,
        /// that matches no Port or ModulPort value in any row; lastport 0 with 60601 taken yields
        /// 60602.
        /// </summary>
        public static int GetNextFreePort(DataSetConfig ds, int lastport)
        {
            int n = 60600;
            if (lastport > 0)
            {
                n = lastport;
            }

            bool rep = true;
            while (rep)
            {
                // Incrementing before the check means the start value itself is never returned.
                n++;
                rep = false;
                foreach (DataTable t in ds.Tables)
                {
                    foreach (DataRow dr in t.Rows)
                    {
                        // Both Port and ModulPort must exist and parse in every row of every
                        // table.
                        if (n == int.Parse(dr["Port"].ToString()))
                        {
                            rep = true;
                        }

                        if (n == int.Parse(dr["ModulPort"].ToString()))
                        {
                            rep = true;
                        }
                    }
                }
            }

            return n;
        }

        public static string CreateModuleName(string moduleName, int moduleId)
        {
            // Joins name and id with one space: ("Camera", 3) gives "Camera 3".
            return $"{moduleName} {moduleId}";
        }

        public static string GetDefaultIP()
        {
            // Takes the first host address whose text has no colon, which skips IPv6 addresses;
            // the loopback string is returned when none qualifies.
            foreach (IPAddress item in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (!item.ToString().Contains(":"))
                {
                    return item.ToString();
                }
            }

            return "127.0.0.1";
        }

        /// <summary>
        /// Keyed by DataTable.TableName; several types share the same image indexes, so an index
        /// alone does not identify a type.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationInfo> AllConfigurationInfo = new Dictionary<string, ConfigurationInfo>()
        {
            { "SolneDorLPRConfig", new ConfigurationInfo(1, ConfigType.LPR, 5, 9) },
            { "SolneDorTransgateConfig", new ConfigurationInfo(3, ConfigType.TRANSCODE, 7, 11) },
            { "SolneDorSGSConfig", new ConfigurationInfo(0, ConfigType.SAG, 4, 8) },
            { "GenericAccessControlConfig", new ConfigurationInfo(0, ConfigType.GENERICACCESSCONTROL, 4, 8) },
            { "SolneDorVcaApi", new ConfigurationInfo(2, ConfigType.GENERICAPI, 4, 8) },
            { "SolneDorAnalyticsPipeline", new ConfigurationInfo(2, ConfigType.APIPE, 4, 8) },
            { "SolneDorAVExport", new ConfigurationInfo(0, ConfigType.AVEXPORT, 4, 8) },
            { "SolneDorVAAnalyticsServer", new ConfigurationInfo(0, ConfigType.DIGITALBARRIERS, 4, 8) },
            { "EventInterface", new ConfigurationInfo(0, ConfigType.EVENTINTERFACE, 4, 8) },
            { "AXIS_BWC_Connector", new ConfigurationInfo(0, ConfigType.AXISBODYCAMCONNECTOR, 4, 8) },
        };

        public static int GetImageIndexByTableType(DataTable t)
        {
            // Unknown table names fall back to image 0, while the lookups below fall back to
            // UNKNOWN, 4 and 8, the node indexes most entries use.
            if (!AllConfigurationInfo.TryGetValue(t.TableName, out ConfigurationInfo configurationInfo))
            {
                return 0;
            }

            return configurationInfo.ImageIndex;
        }

        public static ConfigType GetConfigTypeByTableName(DataTable t)
        {
            if (!AllConfigurationInfo.TryGetValue(t.TableName, out ConfigurationInfo configurationInfo))
            {
                return ConfigType.UNKNOWN;
            }

            return configurationInfo.ConfigType;
        }

        public static int GetNodeImageIndex(DataTable t)
        {
            if (!AllConfigurationInfo.TryGetValue(t.TableName, out ConfigurationInfo configurationInfo))
            {
                return 4;
            }

            return configurationInfo.NodeImageIndex;
        }

        public static int GetSelectedNodeImageIndex(DataTable t)
        {
            if (!AllConfigurationInfo.TryGetValue(t.TableName, out ConfigurationInfo configurationInfo))
            {
                return 8;
            }

            return configurationInfo.NodeSelectedImageIndex;
        }
    }
}
