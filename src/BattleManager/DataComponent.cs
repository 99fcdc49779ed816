/*
 * Holds the actor's unit config record. SetData loads it from UnitConfig by ID for creatures and
 * god-of-war actors, and GetData returns whatever is stored.
 */
using UnityEngine;

namespace BattleManager
{
    public class DataComponent : ActorComponent
    {
        private DataUnit _unitData;

        public override void Init()
        {
            base.Init();
        }

        public DataUnit GetData()
        {
            return _unitData;
        }

        public void SetData(int id)
        {
            switch (_actor.ActorType)
            {
                case ActorType.Creature:
                    _unitData = DataBaseConfig<UnitConfig>.Instance.GetData(id);
                    break;
                case ActorType.GodOfWar:
                    _unitData = DataBaseConfig<UnitConfig>.Instance.GetData(id);
                    break;
                // Structures and projectiles leave the stored data unchanged, so GetData returns
                // null if it was never set.
                case ActorType.Structure:
                    break;
                case ActorType.Projectile:       
                    break;
            }
        }
    }
};
