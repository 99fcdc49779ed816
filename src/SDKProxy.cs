/// <summary>
/// The platform SDK's side of the game; channel names the store the build was made for.
/// </summary>
public static class SDKProxy
{
    public static string channel = "";
}

/// <summary>
/// Channel names SDKProxy.channel takes.
/// </summary>
public static class ChannelDef
{
    public const string MITEVIA_STR = "mitevia";
}
