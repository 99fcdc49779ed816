/// <summary>
/// A position the server sent and the frame it stands for.
/// </summary>
public class FramePosition
{
    public UnityEngine.Vector3 position;
    public int frame;
}
