namespace SolneDor.VAConfigurationTool
{
    /// <summary>
    /// The module type that a configuration table holds; UNKNOWN for a table not in the helper lookup.
    /// </summary>
    public enum ConfigType
    {
        UNKNOWN,
        LPR,
        TRANSCODE,
        SAG,
        GENERICACCESSCONTROL,
        GENERICAPI,
        APIPE,
        AVEXPORT,
        DIGITALBARRIERS,
        EVENTINTERFACE,
        AXISBODYCAMCONNECTOR,
    }
}
