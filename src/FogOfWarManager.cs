using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fog of the scene: a position shows when a revealer stands within ShowRadius of it,
/// measured on the ground (x and z).
/// </summary>
public class FogOfWarManager : MonoBehaviour
{
    public static FogOfWarManager Instance;

    public float ShowRadius = 10f;
    public List<Transform> Revealers = new List<Transform>();

    void Awake()
    {
        Instance = this;
    }

    public bool CanShow(Vector3 position)
    {
        float radiusSquared = ShowRadius * ShowRadius;
        for (int i = 0; i < Revealers.Count; i++)
        {
            if (Revealers[i] == null) continue;
            Vector3 center = Revealers[i].position;
            float dx = position.x - center.x;
            float dz = position.z - center.z;
            if (dx * dx + dz * dz <= radiusSquared) return true;
        }
        return false;
    }
}
