using UnityEngine;

/// <summary>
/// Base of the bullets the client draws itself rather than as a prefab effect.
/// </summary>
public class DrawBullet : MonoBehaviour
{
}
