public partial class AssetPathMapTable {
    /// <summary>
    /// Parameterless constructor with an empty body; it adds no setup of its own.
    /// </summary>
    public AssetPathMapTable() {
    }
}
