/*
 * Each battle round, spawns a creature actor that copies this actor's data ID, player and battle
 * line, placed at the centre of the grid cell under the actor. Init subscribes to the battle's
 * round event and to battle-line changes, and Deposed drops the round subscription. The cached map
 * is refreshed whenever the actor changes line, so cell lookups use the current line's grid. Flags
 * set from outside pick the spawn type and the refund amount. An assisted spawn is moved once to
 * the next battle line.
 */
using UnityEngine;

namespace BattleManager
{
    public class CreatorComponent : ActorComponent
    {
        private Map _map;
        private int _buildUnitID;
        private bool _created;
        private int _price;
        private bool _isAssisted;
        private bool _isRein;
        private bool _generated;

        public int BuildUnitID
        {
            set
            {
                _buildUnitID = value;
            }
            get
            {
                return _buildUnitID;
            }
        }

        public int Price
        {
            set
            {
                _price = value;
            }
            get
            {
                return _price;
            }
        }

        public bool Created
        {
            set
            {
                _created = value;
            }
            get
            {
                return _created;
            }
        }

        public bool Generated
        {
            set
            {
                _generated = value;
            }
            get
            {
                return _generated;
            }
        }

        public bool IsAssisted
        {
            set
            {
                _isAssisted = value;
            }
            get
            {
                return _isAssisted;
            }
        }

        public bool IsRein
        {
            set
            {
                _isRein = value;
            }
            get
            {
                return _isRein;
            }
        }

        public override void Init()
        {
            _actor.Battle.BattleRoundEvent += createCreature;
            _actor.ActorChangeBattleLineEvent += changeBattleMap;
            changeBattleMap();

            _map = _actor.GetBattleMap();
            base.Init();
        }

        public override void Deposed()
        {
            _actor.Battle.BattleRoundEvent -= createCreature;
            base.Deposed();
        }

        /// <summary>
        /// Reinforcement takes precedence over the created state. For a price of 100, a
        /// reinforcement refunds 20, an already-spawned creator refunds 50, and an unspawned one
        /// refunds 100. Integer division truncates, so a price of 7 after spawning gives 3.
        /// </summary>
        public int GetRefundPrice()
        {
            if (_isRein)
            {
                return _price / 5;
            }
            else if (_created)
            {
                return _price / 2;
            }
            else
            {
                return _price;
            }
        }

        private void createCreature(int round)
        {
            // The building is registered at most once, on the first round, because _generated is
            // set at the end of this method. An ID of zero skips registration.
            if (!_generated && _buildUnitID != 0)
            {
                _actor.Battle.AddBuildingToDict(_actor.Player.ID, _buildUnitID);
            }


            // Assisted is checked first, so it wins if both flags are set.
            CreateActorType type = CreateActorType.Normal;
            if (IsAssisted)
            {
                type = CreateActorType.Assit;
            }
            else if (_isRein)
            {
                type = CreateActorType.Reinforce;
            }
            // Snaps the spawn point to the centre of the grid cell under the actor.
            Vector3 position = _actor.Transform.Position;
            Point point = _map.GetGridByPosition(position);
            Vector3 newPosition = _map.GetGridPosition(point.X, point.Y);
            Actor creature = _actor.Battle.AddActor(ActorType.Creature, newPosition, _actor.Player, _actor.DataID, _actor.MyBattleLine, type);

            // Plays the effect at the old position, switches the creature to the next line, lands
            // it at the opposing group's edge of the teleport area, then plays the effect again at
            // the new position.
            if (_isAssisted) {
                Vector3 destination = Vector3.Zero;
                if (_actor.Player.MyGroup == GroupDef.Left) {
                    destination = _actor.Player.TeleportArea.GetEdge(GroupDef.Right);
                } else {
                    destination = _actor.Player.TeleportArea.GetEdge(GroupDef.Left);
                }
                Point destinationPoint = _map.GetGridByPosition(destination);

                int homeBattleLine = _actor.Player.PlayerBattleLine;
                int targetBattleLine = (homeBattleLine + 1) % Battle.BattleLineCount;

                creature.OnActorCreateEffectEvent(creature.ActorID, 411121, creature.Transform.Position, 0f);
                creature.Battle.ActorChangeBattleLine(creature, targetBattleLine);
                creature.ChangeBattleLine(targetBattleLine, destinationPoint);
                creature.OnActorCreateEffectEvent(creature.ActorID, 411121, creature.Transform.Position, 0f);
                // Only the first spawn after the flag is set is teleported. Later rounds spawn
                // with the reinforcement or normal type.
                _isAssisted = false;
            }
            _generated = true;
            _created = true;
        }

        private void changeBattleMap()
        {
            _map = _actor.GetBattleMap();
        }
    }
}
