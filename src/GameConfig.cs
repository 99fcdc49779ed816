/*
 * Loads a single asset bundle of text configs, picked by SDK channel, and returns each config's
 * text by name, caching it after the first read. Init must precede ReadConfig because it creates
 * the cache; each Init call discards earlier cached text.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameConfig
{
    /// <summary>
    /// 配置Bundle;
    /// </summary>
    private static string _bundlePath;
    private static AssetBundle _assetBundle;

    private static Dictionary<string, string> _configContentCache;

    public static void Init(string path)
    {
        _configContentCache = new Dictionary<string, string>();

        // Only the MITEVIA channel gets its own bundle; every other channel shares the default
        // one.
        if (SDKProxy.channel != ChannelDef.MITEVIA_STR)
        {
            _bundlePath = path + "config.unity3d";
        }
        else
        {
            _bundlePath = path + "configsyouchu.unity3d";
        }

        if (_assetBundle != null)
        {
            // Frees the old bundle before reopening.
            _assetBundle.Unload(true);
        }

        _assetBundle = AssetBundle.LoadFromFile(_bundlePath);
    }

    public static string ReadConfig(string config)
    {
        string content = null;
        // With no open bundle, an uncached name yields null and nothing is cached.
        if (!_configContentCache.TryGetValue(config, out content) && _assetBundle != null)
        {
            TextAsset asset = _assetBundle.LoadAsset<TextAsset>(config);
            content = asset.text;
            _configContentCache[config] = content;
        }
        return content;
    }

}
