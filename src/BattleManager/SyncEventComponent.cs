/*
 * Each handler builds one SyncEvent through push, or through pushAt when the event also carries a
 * position. push always stamps this actor's ID, and pushAt then replaces it with the ID it is
 * given. Some handlers set iArg2 and iArg3 after the push returns. That still works because
 * SyncSystem keeps the same object in its pending list and only encodes it in its next Update, so
 * those fields must be set before that Update runs.
 */
using MsgDef;

namespace BattleManager
{
    /// <summary>
    /// Turns the actor's raised events into SyncEvents pushed to the battle's SyncSystem, so that
    /// a frame tells which actors came, where they are and how they went.
    /// </summary>
    public class SyncEventComponent : ActorComponent
    {
        public override void Init()
        {
            base.Init();
            // A death, burial or after-death with no source sends 0 as the source's ActorID.
            _actor.ActorDeadEvent += source => push(eBattleEvent.EVT_ACTOR_DEAD, source != null ? source.ActorID : 0, 0);
            _actor.ActorBuryEvent += source => push(eBattleEvent.EVT_ACTOR_BURY, source != null ? source.ActorID : 0, 0);
            _actor.ActorAfterDeadEvent += source => push(eBattleEvent.EVT_AFTER_DEAD, source != null ? source.ActorID : 0, 0);
            _actor.ActorChgStateEvent += state => push(eBattleEvent.EVT_CHG_STATE, (int)state, 0);
            // Only ground position is sent here; heading and radius are never synced by this
            // component.
            _actor.ActorChgPositionEvent += pos => pushAt(eBattleEvent.EVT_CHG_POSITION, _actor.ActorID, 0, 0, pos);
            _actor.ActorAttriChgEvent += onActorAttriChgEvent;
            _actor.ActorChangeBattleLineEvent += () => pushAt(eBattleEvent.EVT_CHANGE_BATTLELINE, _actor.ActorID, _actor.MyBattleLine, 0, _actor.Transform.Position);
            _actor.ActorChangeOwnerEvent += () => push(eBattleEvent.EVT_CHANGE_OWNER, (int)_actor.Player.MyGroup, 0);
            // The effect's actorID comes from the event, so the sync event may name an actor other
            // than this one.
            _actor.ActorCreateEffectEvent += (actorID, effectID, pos, time) => pushAt(eBattleEvent.EVT_CREATEEFFECT, actorID, effectID, time, pos);
            _actor.ActorShowDodgeFontEvent += pos => pushAt(eBattleEvent.EVT_SHOW_DODGE_FONT, _actor.ActorID, 0, 0, pos);
            _actor.ActorCreateBulletEvent += onActorCreateBulletEvent;
            // push only carries gold, so kind and playerID are written into the returned object
            // afterwards.
            _actor.ActorRobGoldEvent += (gold, kind, playerID) =>
            {
                SyncEvent syncEvent = push(eBattleEvent.EVT_ROB_GOLD, gold, 0);
                syncEvent.iArg2 = kind;
                syncEvent.iArg3 = playerID;
            };
        }

        /// <summary>
        /// The actor appears once the battle has given it its player and line.
        /// </summary>
        public override void Start()
        {
            SyncEvent syncEvent = pushAt(eBattleEvent.EVT_ACTOR_APPEAR, _actor.ActorID, _actor.DataID, _actor.MyBattleLine, _transform.Position);
            syncEvent.iArg2 = (int)_actor.ActorType;
            syncEvent.iArg3 = (int)_actor.Player.MyGroup;
        }

        /// <summary>
        /// Only the values a client shows are sent.
        /// </summary>
        private void onActorAttriChgEvent(AttriType attriType, float value)
        {
            // Every other attribute change is dropped, so a client never learns of it.
            if (attriType == AttriType.curHp || attriType == AttriType.maxHp || attriType == AttriType.hide)
            {
                push(eBattleEvent.EVT_ATTRI_CHG, (int)attriType, value);
            }
        }

        private void onActorCreateBulletEvent(int bulletActorID, int bulletConfigID, int sourceID, int targetID)
        {
            // The bullet's start position is this actor's current position, not one passed with
            // the event.
            SyncEvent syncEvent = pushAt(eBattleEvent.EVT_CREATE_BULLET, bulletActorID, bulletConfigID, 0, _transform.Position);
            syncEvent.iArg2 = sourceID;
            syncEvent.iArg3 = targetID;
        }

        /// <summary>
        /// arg2 is a float, so integer payloads such as a battle line lose nothing for small values
        /// but arrive as floats.
        /// </summary>
        private SyncEvent push(int eventType, int arg1, float arg2)
        {
            SyncEvent syncEvent = new SyncEvent();
            syncEvent.eventType = eventType;
            syncEvent.id = _actor.ActorID;
            syncEvent.iArg1 = arg1;
            syncEvent.fArg2 = arg2;
            _actor.Battle.SyncSystem.PushBattleEvent(syncEvent);
            return syncEvent;
        }

        /// <summary>
        /// The wire position is a new MsgDef.Vector3 copied field by field, so later moves of the
        /// actor do not change an event already pushed.
        /// </summary>
        private SyncEvent pushAt(int eventType, int id, int arg1, float arg2, Vector3 pos)
        {
            SyncEvent syncEvent = push(eventType, arg1, arg2);
            syncEvent.id = id;
            syncEvent.pos = new MsgDef.Vector3();
            syncEvent.pos.vX = pos.X;
            syncEvent.pos.vY = pos.Y;
            syncEvent.pos.vZ = pos.Z;
            return syncEvent;
        }
    }
}
