/*
 * Logs the unit config entry with id 100111 at startup.
 */
using BattleManager;
using UnityEngine;

public class TestDeserialize : MonoBehaviour
{
    void Start()
    {
        DataUnit data = DataBaseConfig<UnitConfig>.Instance.GetData(100111);
        Debug.Log(data);
    }
}
