/*
 * Summons SummonCount[i] copies for each SummonID entry, each placed at a random offset around the
 * owner on the owner's player and battle line. Each copy's current HP is set to the owner's
 * current HP, its min and max attack to half of the owner's, and attackedNum to 2. SummonCount
 * must have an entry for every SummonID index.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 【分身~死灵法师】
    /// 施放分身技能 分身的Hp为自身当前HP 攻击力为自身的一半
    /// 亡灵次数 =2 
    /// </summary>
    public class MirrorSkill : SkillBase
    {
        public MirrorSkill()
            : base()
        {
			
        }	

        public override void Excute(params object[] args)
        {
            _castCount++;
            Mirror(_owner, _skillTargetList, _data);
        }

        private void Mirror(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("施放恶魔分身技能 " + skillData.Name);      
            for (int i = 0; i < skillData.SummonID.Length; i++)
            {
                for (int j = 0; j < skillData.SummonCount[i]; j++)
                {
                    // The X and Z offsets come from the battle's random source through Range(-1,
                    // 1), and Y stays at the owner's height.
                    var pos = owner.Transform.Position + new Vector3(owner.Battle.random.Range(-1, 1), 0,
                              owner.Battle.random.Range(-1, 1));
                    var clone = owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, skillData.SummonID[i], owner.MyBattleLine, CreateActorType.Normal);
                    owner.OnActorCreateEffectEvent(clone.ActorID, skillData.EffectMe, pos);
                    AttriComponent cloneAttri = clone.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                    AttriComponent ownerAttri =
                        owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                    // The owner's attributes are read again for each copy, so every copy takes the
                    // owner's values at the time of this cast.
                    float hp = ownerAttri.Get(AttriType.curHp);  //hp为自身当前血量
                    cloneAttri.Set(AttriType.curHp,hp);
                    cloneAttri.Set(AttriType.minAtk, ownerAttri.Get(AttriType.minAtk)*0.5f);//攻击力为自己的 50%
                    cloneAttri.Set(AttriType.maxAtk, ownerAttri.Get(AttriType.maxAtk) * 0.5f);//攻击力为自己的 50%
                    cloneAttri.Set(AttriType.attackedNum, 2.0f);
                }
            }
        }
    }
}
