/*
 * Creates and initializes a BattleManager.Battle in Start, then advances it by each frame's delta
 * time while running an interval timer against sendFrequency.
 */
using UnityEngine;

public class BattleManagerTest : MonoBehaviour
{
    public BattleField battleField;
    BattleManager.Battle _battleManager;
    private float _timeInvertal;
    public float sendFrequency = 0.03f;
    // Use this for initialization
    void Start()
    {
        _battleManager = new BattleManager.Battle();
        _battleManager.Init(null,0,0,1,1);
    }

    // Update is called once per frame
    void Update()
    {
        _battleManager.Update(Time.deltaTime);

        _timeInvertal += Time.deltaTime;
        if (_timeInvertal >= sendFrequency)
        {
            // Resetting to zero drops any overshoot: 0.035 seconds elapsed restarts the timer at
            // 0, not 0.005.
            _timeInvertal = 0;
        }
    }

    void OnDrawGizmos()
    {
    }
}
