/*
 * Strips dispellable buffs from every skill target and deals skill damage to enemy targets whose
 * unitSpType is 1. Excute counts the cast, then AbsorbBuff looks up each buff's config by its ID
 * and ends the buff through OnBuffVanish when CanDispel is set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{	
    /// <summary>
	/// 死灵法师 技能
    /// 移除目标身上所有可驱散的buff，
    /// 若目标是敌方法师，则对其造成90点技能伤害
	/// </summary>
	public class AbsorbBuffSkill : SkillBase
	{
	    public AbsorbBuffSkill() : base()
		{
			
		}	

        public override void Excute(params object[] args)
        {
            _castCount++;
            AbsorbBuff(_owner, _skillTargetList, _data);
        }
		
        private void AbsorbBuff(Actor owner, List<Actor> targets,DataSkill skillData)
        {
            DYLog.Log("吸收BUFF获取的目标个数："+targets.Count);
            for (int i = 0; i < targets.Count; i++)
            {
                var buffList = targets[i].GetComponent<BuffComponent>(ComponentType.BuffComponent).BuffList;
                for (int j = 0; j < buffList.Count; j++)
                {
                    DataBuff buffData = DataBaseConfig<BuffConfig>.Instance.GetData(buffList[j].ID);
                    if (buffData.CanDispel) //能够吸收的buff
                    {
                        DYLog.Log(targets[i].ActorID + "被吸收BUFF" + buffData.Name);
                        buffList[j].OnBuffVanish();
                    }
                }
                var attriCmp = targets[i].GetComponent<AttriComponent>(ComponentType.AttriComponent);
                // Damage needs both tests: unitSpType must equal 1 and the target's player ID must
                // differ from the owner's, so allied targets lose buffs but take no damage.
                if ((int)attriCmp.Get(AttriType.unitSpType) == 1 &&  targets[i].Player.ID != owner.Player.ID) //敌方法师
                {
                    // The 90 here is the damage amount named in the class summary and does not
                    // scale with any attribute.
                    var damageSource = new DamageSource(owner, 0,90, (int)eAttackType.Magic, eDamageType.Skill);
                    attriCmp.TakenDamage(damageSource);
                }
            }
        }
    }
}
