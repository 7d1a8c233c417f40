/*
 * Maps asset paths to the asset bundle that holds them, using a static dictionary shared by every
 * Manifest instance. Load is a coroutine that must run to completion before lookups: it clears the
 * map, waits for the "manifest" bundle, reads the AssetManifest config from it, unloads the
 * bundle, and fills the map from each config entry's asset list. GetBundleName and ContainsAsset
 * lowercase the path before looking it up.
 */
using pak;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace XAsset
{
    public class Manifest
    {
        static readonly Dictionary<string, string> _config_assets_to_bunlde = new Dictionary<string, string>();

        public Manifest()
        {
        }

        public string GetBundleName(string assetPath)
        {
            assetPath = assetPath.ToLower();
            _config_assets_to_bunlde.TryGetValue(assetPath, out string bundleName);
            return bundleName;
        }

        public bool ContainsAsset(string assetPath)
        {
            assetPath = assetPath.ToLower();
            return _config_assets_to_bunlde.ContainsKey(assetPath);
        }

        public string GetAssetName(string assetPath)
        {
            assetPath = assetPath.ToLower();
            return Path.GetFileName(assetPath);
        }

        /// <summary>
        /// Recomputed on each access as the distinct bundle names in the map.
        /// </summary>
        public List<string> AllBundles => _config_assets_to_bunlde.Values.Distinct().ToList();

        public System.Collections.IEnumerator Load()
        {
            _config_assets_to_bunlde.Clear();
            var xml_bundle = Bundles.LoadAsync("manifest");
            yield return xml_bundle;

            var xml_asset = xml_bundle.LoadAsset<AssetManifest>("assets/assetbundlesconfig.asset");
            Bundles.Unload(xml_bundle);

            if (xml_asset == null)
            {
                Develop.LogError("load assetbundlesconfig.asset null");
                yield break;
            }


            foreach (var config in xml_asset.bundles)
            {
                foreach (var asset in config.assets)
                {
                    string asset_path = asset;
                    // On a duplicate path the first bundle is kept and an error is logged.
                    if (_config_assets_to_bunlde.ContainsKey(asset_path))
                    {
                        Develop.LogErrorF("{0} has exist in Manifest", asset_path);
                    }
                    else
                    {
                        _config_assets_to_bunlde.Add(asset_path, config.BundleName);
                    }
                }
            }

            UnityEngine.Resources.UnloadAsset(xml_asset);
        }
    }
}
