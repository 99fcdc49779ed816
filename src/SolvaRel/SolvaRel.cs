/*
 * Small data holders for asset bundle loading: a bundle paired with a reference count starting at
 * zero, a pending load request pairing a bundle name with its completion callback, and a WWW
 * download paired with a progress callback.
 */
namespace SolvaRel
{
    using System;
    using UnityEngine;

    public class AssetBundleInfo
    {
        public AssetBundle bundle;
        public int referencedCount = 0;

        public AssetBundleInfo(AssetBundle assetBundle)
        {
            this.bundle = assetBundle;
            this.referencedCount = 0;
        }
    }

    public class LoadABRequest
    {
        public Action<AssetBundleLoader> loadEndAction;
        public string abName;

        public LoadABRequest(string abName, Action<AssetBundleLoader> loadEndAction)
        {
            this.abName = abName;
            this.loadEndAction = loadEndAction;
        }
    }

    public class WWWWrap
    {
        public WWW www;
        public Action<float> loadingAction;

        public WWWWrap(WWW www, Action<float> loadingAction)
        {
            this.www = www;
            this.loadingAction = loadingAction;
        }
    }

    public class Util
    {
        /// <summary>
        /// Bundle file extension, the same one GameConfig uses for its config bundles.
        /// </summary>
        public static string ExtName = ".unity3d";

        public static string GetRelativePath()
        {
            return LuaFramework.Util.GetRelativePath();
        }

    }
}
