using BattleManager;
using UnityEngine;

/// <summary>
/// Empty placeholder for resource loading tests.
/// </summary>
public class TestResourceLoad : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
