using UnityEngine;

/// <summary>
/// Marks the prefabs TestCreate spawns.
/// </summary>
public class TestScript : MonoBehaviour
{
}
