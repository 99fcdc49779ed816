/// <summary>
/// Plain data record pairing a numeric ID with event and sound-path strings.
/// </summary>
public class DataSystemSound
{
    public int ID;

    public string TriggetEvent;

    public string SoundPath;
}
