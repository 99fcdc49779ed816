/*
 * Mirrors one battle actor's state onto its GameObject for inspection and debug drawing. Init must
 * run first: it finds the actor by guid and caches the attribute and buff components. After that,
 * Update copies the current stats and buff list into public fields every frame. OnDrawGizmos draws
 * the actor's waypoints, bounding sphere and facing direction.
 */
using System.Collections.Generic;
using BattleManager;
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class TestUnitInfo : MonoBehaviour
{
    public bool drawwaypoints = false;
    [NonSerialized] public float MaxHp;
    [NonSerialized] public float CurHp;

    [NonSerialized] public float MaxMp;
    [NonSerialized] public float CurMp;

    [NonSerialized] public float AtkSpeed;
    [NonSerialized] public float MoveSpeed;

    [NonSerialized] public float MinAtk;
    [NonSerialized] public float MaxAtk;
    [NonSerialized] public float DeltaAtk;

    [NonSerialized] public float DefRaw;
    [NonSerialized] public float DefDelta;

    [NonSerialized] public List<BuffBase> BuffList;

    private Actor _actor;
    private AttriComponent _attriComponent;
    private BuffComponent _buffComponent;

    public Actor Actor
    {
        get { return _actor; }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        GetState();
    }

    private void GetState()
    {
        // Until Init caches the attribute component, the fields keep their defaults.
        if (_attriComponent == null)
        {
            return;
        }

        MaxHp = _attriComponent.Get(AttriType.maxHp);
        CurHp = _attriComponent.Get(AttriType.curHp);

        MaxMp = _attriComponent.Get(AttriType.maxMp);
        CurMp = _attriComponent.Get(AttriType.curMp);

        AtkSpeed = _attriComponent.Get(AttriType.atkSpeed);
        MoveSpeed = _attriComponent.Get(AttriType.moveSpeed);

        // Base attack comes from the raw data. DeltaAtk is the current max attack above raw, plus
        // atkRate percent of the current value.
        MinAtk = _attriComponent.GetRawData(AttriType.minAtk);
        MaxAtk = _attriComponent.GetRawData(AttriType.maxAtk);
        // The int cast truncates only atkRate. For example, current 120, raw 100 and rate 10.7
        // give 20 + 10 × 120 × 0.01 = 32.
        DeltaAtk = _attriComponent.Get(AttriType.maxAtk) - MaxAtk + (int) _attriComponent.Get(AttriType.atkRate) * _attriComponent.Get(AttriType.maxAtk) * 0.01f;

        DefRaw = _attriComponent.GetRawData(AttriType.defNum);
        // For example, a current defence of 50 on a raw 40 gives a bonus of 10.
        DefDelta = _attriComponent.Get(AttriType.defNum) - DefRaw;

        BuffList = _buffComponent.BuffList;
    }

    public void Init(int guid)
    {
        // This looks up the actor in the current battle and caches the components that GetState
        // reads.
        _actor = Battle.Current.GetActor(guid);
        _attriComponent = _actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
        _buffComponent = _actor.GetComponent<BuffComponent>(ComponentType.BuffComponent);
    }

    void OnDrawGizmos()
    {
        if (_actor != null)
        {
            // This is fetched outside the waypoint branch because the bounding sphere below also
            // needs it.
            MovementComponent movementComponent = _actor.GetComponent<MovementComponent>(ComponentType.MovementComponent);

            if (drawwaypoints)
            {
                //画路点
                List<BattleManager.Vector3> waypoints = movementComponent.Waypoints;
                if (waypoints != null)
                {
                    Gizmos.color = Color.green;
                    for (int i = 0; i < waypoints.Count; i++)
                    {
                        BattleManager.Vector3 waypoint = waypoints[i];
                        // Every waypoint is drawn at a fixed height of 0.1, whatever its Y.
                        Gizmos.DrawWireCube(new Vector3(waypoint.X, 0.1f, waypoint.Z), new Vector3(0.1f, 0.1f, 0.1f));
                    }
                }

                Gizmos.color = Color.red;
                BattleManager.Vector3 current = movementComponent.CurrentWaypoint;
                Vector3 currentWaypoint = new Vector3(current.X, current.Y, current.Z);
                Gizmos.DrawLine(currentWaypoint, transform.position);
            }

            //画怪物的bound
            Gizmos.color = Color.red;
            // The sphere sits at the GameObject's position, with the radius taken from the actor's
            // movement transform.
            Gizmos.DrawWireSphere(transform.position, movementComponent.Transform.Radius);

            //画朝向
            var heading = _actor.Transform.Heading;
            Vector3 headingVector = new Vector3(heading.X, heading.Y, heading.Z);
            var position = _actor.Transform.Position;
            Vector3 start = new Vector3(position.X, position.Y, position.Z);
            // The line starts at the actor's own battle position, not the GameObject's, and is as
            // long as the heading vector.
            Gizmos.DrawLine(start, start + headingVector);
        }
    }
}
