using UnityEngine;

/// <summary>
/// The first object of a scene: loads the config bundle before anything reads a table.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        GameConfig.Init(Application.streamingAssetsPath + "/");
    }
}
