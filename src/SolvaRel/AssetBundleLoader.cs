namespace SolvaRel
{
    /// <summary>
    /// A loaded bundle, as LoadABRequest hands it to its callback.
    /// </summary>
    public class AssetBundleLoader
    {
        public string abName;
        public AssetBundleInfo info;
    }
}
