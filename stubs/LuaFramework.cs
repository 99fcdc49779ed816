// Stand-in for the LuaFramework (tolua) Util class (not the library; a plain version that lets the game's code run).
namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// The URL bundles are loaded from: "file://" + Application.dataPath + "/StreamingAssets/". Kept
        /// simple: there is no per-platform or download-folder choice here.
        /// </summary>
        public static string GetRelativePath()
        {
            return "file://" + UnityEngine.Application.dataPath + "/StreamingAssets/";
        }
    }
}
