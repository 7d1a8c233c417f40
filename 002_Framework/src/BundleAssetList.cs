/// <summary>
/// Serializable record pairing a bundle name with an array of asset strings.
/// </summary>
[System.Serializable]
public class BundleAssetList
{
    public string BundleName;
    public string[] assets;
}
