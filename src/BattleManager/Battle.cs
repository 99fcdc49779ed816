/*
 * Runs one seeded battle. Init builds the timer and sync systems, one map and two group lists per
 * battle line, the players, the two gods of war and each player's skill carrier. Update advances
 * timers, raises a round event per RoundInterval passed, updates live actors and flushes queued
 * removals before the sync system runs. AddActor and AddBullet number actors in creation order and
 * list them by line and group. ChangeGroup and ActorChangeBattleLine move actors between those
 * lists, and RemoveActor queues them for removal at the end of the frame.
 */
using System;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 战斗：玩家、两条战线、战神、回合与每帧更新。同一种子的战斗每次结果相同。
    /// </summary>
    public class Battle
    {
        /// <summary>
        /// Seconds between two rounds; structures produce once a round.
        /// </summary>
        public const float RoundInterval = 10f;
        /// <summary>
        /// Battle lines are 0 and 1, and player i of a side goes on line i % BattleLineCount.
        /// </summary>
        public const int BattleLineCount = 2;
        /// <summary>
        /// The gods of war stand at x = 1 and x = MapColumns − 1 = 39, and the right teleport area
        /// starts at x = MapColumns − 12 = 28.
        /// </summary>
        public const int MapColumns = 40;
        public const int MapRows = 10;
        public const int GodOfWarDataID = 100001;
        public const int GeneralSkillActorDataID = 100000;

        /// <summary>
        /// The battle last initialised, for editor views that look actors up by id.
        /// </summary>
        public static Battle Current;

        /// <summary>
        /// Receives the new round number, starting at 1.
        /// </summary>
        public event Action<int> BattleRoundEvent;

        /// <summary>
        /// Seeded in Init, and the crit roll in AttriComponent.TakenDamage draws from it, so one
        /// seed replays the same battle.
        /// </summary>
        public BattleRandom random;
        public TimerSystem TimerSystem;
        public SyncSystem SyncSystem;
        public Actor LeftGOW;
        public Actor RightGOW;

        private DataBattle _battleData;
        private List<Player> _players = new List<Player>();
        private Map[] _maps;
        /// <summary>
        /// Indexed as [battle line, (int)group], where Left is 0 and Right is 1; it holds only
        /// actors that isListed accepts.
        /// </summary>
        private List<Actor>[,] _lineActors;
        private List<Actor> _actors = new List<Actor>();
        private List<Actor> _deadActors = new List<Actor>();
        /// <summary>
        /// Pre-incremented for each build, so the first actor gets id 1 and ids follow creation
        /// order.
        /// </summary>
        private int _nextActorID;
        private int _round;
        private float _roundTime;
        private float _deltaTime;

        public List<Player> Players { get { return _players; } }

        public List<Actor> Actors { get { return _actors; } }

        /// <summary>
        /// The time the current update stands for.
        /// </summary>
        public float DeltaTime { get { return _deltaTime; } }

        public MsgDef.FightOutputList FightOutputList { get { return SyncSystem.FightOutputList; } }

        /// <summary>
        /// Player k of a side fights on battle line k % 2; left players are numbered from 1, then
        /// the right ones. The first player of a side owns that side's god of war on line 0.
        /// </summary>
        public void Init(DataBattle battleData, int fightID, int randomSeed, int leftPlayerCount, int rightPlayerCount)
        {
            Current = this;
            _battleData = battleData;
            random = new BattleRandom(randomSeed);
            TimerSystem = new TimerSystem();
            TimerSystem.Init(this);
            SyncSystem = new SyncSystem();
            SyncSystem.Init(this);

            // Maps and line lists must exist before the first AddActor, since register adds actors
            // into _lineActors.
            _maps = new Map[BattleLineCount];
            _lineActors = new List<Actor>[BattleLineCount, 2];
            for (int line = 0; line < BattleLineCount; line++)
            {
                _maps[line] = new Map(this, line, MapColumns, MapRows);
                _lineActors[line, 0] = new List<Actor>();
                _lineActors[line, 1] = new List<Actor>();
            }

            for (int i = 0; i < leftPlayerCount; i++)
            {
                _players.Add(new Player(_players.Count + 1, GroupDef.Left, i % BattleLineCount, new RectangleArea(4, 0, 8, MapRows)));
            }
            for (int i = 0; i < rightPlayerCount; i++)
            {
                _players.Add(new Player(_players.Count + 1, GroupDef.Right, i % BattleLineCount, new RectangleArea(MapColumns - 12, 0, 8, MapRows)));
            }

            for (int i = 0; i < _players.Count; i++)
            {
                Player player = _players[i];
                // Only the first player of a group gets the god of war, built before that player's
                // carrier; with one player per side the ids are left god 1, left carrier 2, right
                // god 3, right carrier 4.
                if (player.MyGroup == GroupDef.Left && LeftGOW == null)
                {
                    LeftGOW = AddActor(ActorType.GodOfWar, new Vector3(1, 0, MapRows / 2f), player, GodOfWarDataID, 0, CreateActorType.Normal);
                }
                else if (player.MyGroup == GroupDef.Right && RightGOW == null)
                {
                    RightGOW = AddActor(ActorType.GodOfWar, new Vector3(MapColumns - 1, 0, MapRows / 2f), player, GodOfWarDataID, 0, CreateActorType.Normal);
                }
                // Every player gets a skill carrier at the centre of its teleport area, on its own
                // line.
                player.GeneralSkillActor = AddActor(ActorType.GeneralSkillActor, player.TeleportArea.GetCenter(), player, GeneralSkillActorDataID, player.PlayerBattleLine, CreateActorType.Normal);
            }
        }

        /// <summary>
        /// One frame: timers, the round clock, every live actor, then the frame's sync events.
        /// </summary>
        public void Update(float deltaTime)
        {
            _deltaTime = deltaTime;
            TimerSystem.Update(deltaTime);

            // A long frame can pass several rounds: with 9 s carried over and deltaTime 12, two
            // round events fire and 1 s carries over.
            _roundTime += deltaTime;
            while (_roundTime >= RoundInterval)
            {
                _roundTime -= RoundInterval;
                _round++;
                if (BattleRoundEvent != null) BattleRoundEvent(_round);
            }

            // The count is read once, so actors added during this loop first update next frame.
            int count = _actors.Count;
            for (int i = 0; i < count; i++)
            {
                Actor actor = _actors[i];
                if (!actor.Dead)
                {
                    actor.Update(deltaTime);
                }
            }

            // Removal runs after the actor loop, so _actors is not changed while it is walked.
            removeDeadActors();
            SyncSystem.Update(deltaTime);
        }

        /// <summary>
        /// Builds the actor, gives it this battle, its player and line, lists it, then starts its
        /// components.
        /// </summary>
        public Actor AddActor(ActorType type, Vector3 pos, Player player, int dataID, int battleLine, CreateActorType createType)
        {
            // register runs before StartComponents, so starting components already see Battle,
            // Player, MyBattleLine and originalPlayer.
            Actor actor = ActorFactory.BuildActor(type, pos, dataID, ++_nextActorID, null, _battleData);
            register(actor, player, battleLine);

            if (type == ActorType.Structure)
            {
                // The creator records whether it came as assist or reinforcement, and takes its
                // price and built unit id from the unit row.
                CreatorComponent creator = actor.GetComponent<CreatorComponent>(ComponentType.CreatorComponent);
                creator.IsAssisted = createType == CreateActorType.Assit;
                creator.IsRein = createType == CreateActorType.Reinforce;
                DataUnit unit = DataBaseConfig<UnitConfig>.Instance.GetData(dataID);
                if (unit != null)
                {
                    creator.Price = unit.Price;
                    creator.BuildUnitID = unit.BuildingID;
                }
            }

            actor.StartComponents();
            return actor;
        }

        /// <summary>
        /// A projectile actor; it flies only after InitProjectile.
        /// </summary>
        public Projectile AddBullet(Vector3 pos, Player player, int bulletID, int battleLine, List<Actor> targets = null)
        {
            // Numbered and registered like AddActor, but a projectile is kept off the line lists.
            Actor actor = ActorFactory.BuildActor(ActorType.Projectile, pos, bulletID, ++_nextActorID, targets, _battleData);
            register(actor, player, battleLine);
            actor.StartComponents();
            return actor.GetComponent<Projectile>(ComponentType.ProjectComponet);
        }

        public Actor GetActor(int actorID)
        {
            // Linear search; an actor queued by RemoveActor is still found until the frame ends.
            for (int i = 0; i < _actors.Count; i++)
            {
                if (_actors[i].ActorID == actorID)
                {
                    return _actors[i];
                }
            }
            return null;
        }

        public Player GetPlayer(int playerID)
        {
            for (int i = 0; i < _players.Count; i++)
            {
                if (_players[i].ID == playerID)
                {
                    return _players[i];
                }
            }
            return null;
        }

        public Map GetMap(int battleLine)
        {
            return _maps[battleLine];
        }

        /// <summary>
        /// The live list of one group on one line; projectiles and skill carriers are not in it.
        /// </summary>
        public List<Actor> GetBattleLineActors(int battleLine, GroupDef group)
        {
            return _lineActors[battleLine, (int)group];
        }

        /// <summary>
        /// The target now belongs to the owner's player and group.
        /// </summary>
        public void ChangeGroup(Actor owner, Actor target)
        {
            // The target leaves its old group's list before Player changes, because that list is
            // found through target.Player.MyGroup. It stays on its line, and originalPlayer keeps
            // the first owner's id.
            if (isListed(target))
            {
                _lineActors[target.MyBattleLine, (int)target.Player.MyGroup].Remove(target);
                _lineActors[target.MyBattleLine, (int)owner.Player.MyGroup].Add(target);
            }
            target.Player = owner.Player;
            target.OnActorChangeOwnerEvent();
        }

        public void ActorChangeBattleLine(Actor actor, int battleLine)
        {
            if (actor.MyBattleLine == battleLine)
            {
                return;
            }
            // Same order as ChangeGroup: the actor is removed under its old MyBattleLine before
            // that value is overwritten.
            if (isListed(actor))
            {
                _lineActors[actor.MyBattleLine, (int)actor.Player.MyGroup].Remove(actor);
                _lineActors[battleLine, (int)actor.Player.MyGroup].Add(actor);
            }
            actor.MyBattleLine = battleLine;
        }

        public void AddBuildingToDict(int playerID, int buildUnitID)
        {
            Player player = GetPlayer(playerID);
            if (player != null)
            {
                // Counts builds per building unit id; the first build of an id stores 1. Unknown
                // player ids are ignored.
                player.StructureNum[buildUnitID] = player.StructureNum.GetValue(buildUnitID, 0) + 1;
            }
        }

        public void PandaTriSkill(int playerID, int gold, Actor owner, Actor target)
        {
            PandaSndSkill(playerID, gold);
        }

        public void PandaSndSkill(int playerID, int gold)
        {
            Player player = GetPlayer(playerID);
            if (player != null)
            {
                player.ChangeMyGold(gold, eGoldChange.Panda);
            }
        }

        /// <summary>
        /// The player's skill carrier casts the spell at the point, taking it from the skill table the
        /// first time; false when its condition fails.
        /// </summary>
        public bool CastGeneralSkill(int playerID, int skillID, Vector3 pos)
        {
            Player player = GetPlayer(playerID);
            if (player == null)
            {
                return false;
            }
            SkillComponent skills = player.GeneralSkillActor.GetComponent<SkillComponent>(ComponentType.SkillComponent);
            skills.AddSkills(new[] { skillID });
            SkillBase skill;
            // The condition is checked against the point with no target actor; an id the carrier
            // still lacks after AddSkills also gives false.
            if (!skills.UnitAllSkills.TryGetValue(skillID, out skill) || !skill.CheckCondition(null, pos))
            {
                return false;
            }
            skill.Excute(null, pos);
            return true;
        }

        /// <summary>
        /// A dead actor stops updating at once and leaves the lists at the end of the frame.
        /// </summary>
        public void RemoveActor(Actor actor)
        {
            // The Contains check queues an actor only once, even if it is removed twice, so
            // Deposed runs once for it.
            if (!_deadActors.Contains(actor))
            {
                _deadActors.Add(actor);
            }
        }

        private void register(Actor actor, Player player, int battleLine)
        {
            actor.Battle = this;
            actor.Player = player;
            actor.MyBattleLine = battleLine;
            _actors.Add(actor);
            if (isListed(actor))
            {
                _lineActors[battleLine, (int)player.MyGroup].Add(actor);
            }
            AttriComponent attriComponent = actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            if (attriComponent != null)
            {
                attriComponent.Set(AttriType.originalPlayer, player.ID);
            }
        }

        private static bool isListed(Actor actor)
        {
            // Projectiles and skill carriers live only in _actors, so GetBattleLineActors never
            // returns them.
            return actor.ActorType != ActorType.Projectile && actor.ActorType != ActorType.GeneralSkillActor;
        }

        private void removeDeadActors()
        {
            for (int i = 0; i < _deadActors.Count; i++)
            {
                Actor actor = _deadActors[i];
                _actors.Remove(actor);
                if (isListed(actor))
                {
                    // The list is found from the actor's current line and group, which ChangeGroup
                    // and ActorChangeBattleLine keep in step with its listing.
                    _lineActors[actor.MyBattleLine, (int)actor.Player.MyGroup].Remove(actor);
                }
                // Deposed runs after the actor has left every list; the queue is then cleared for
                // the next frame.
                actor.Deposed();
            }
            _deadActors.Clear();
        }
    }
}
