namespace SolneDor.VAConfigurationTool
{
    /// <summary>
    /// Holds all infos needed for Configurations.Both for the layout of the configuration contents and the tree view.
    /// </summary>
    public class ConfigurationInfo
    {
        /// <summary>
        /// MUST EXACTLY MATCH THE INDEX OF ITS IMAGE INSIDE OF VACONFIGFORM.imageListConfigTypes!
        /// </summary>
        public readonly int ImageIndex;
        /// <summary>
        /// The ConfigType that belongs to a table name.
        /// </summary>
        public readonly ConfigType ConfigType;
        /// <summary>
        /// MUST EXACTLY MATCH THE INDEX OF ITS IMAGE INSIDE OF VACONFIGFORM.imageListtreeView!
        /// </summary>
        public readonly int NodeImageIndex;
        /// <summary>
        /// MUST EXACTLY MATCH THE INDEX OF ITS IMAGE INSIDE OF VACONFIGFORM.imageListtreeView!
        /// </summary>
        public readonly int NodeSelectedImageIndex;

        /// <summary>
        /// Initializes a ConfigurationInfo object.
        /// </summary>
        public ConfigurationInfo(int imageIndex, ConfigType type, int nodeImageIndex, int nodeSelectedImageIndex)
        {
            // Index into the config type image list; the lookup helpers return it for a table
            // name, and an unknown table falls back to index 0.
            this.ImageIndex = imageIndex;
            this.ConfigType = type;
            // Tree node image indexes; tables not in the lookup get 4 and 8, which most entries
            // also use.
            this.NodeImageIndex = nodeImageIndex;
            this.NodeSelectedImageIndex = nodeSelectedImageIndex;
        }
    }
}
