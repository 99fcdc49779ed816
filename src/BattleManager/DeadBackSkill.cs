/*
 * A death-triggered skill that damages the first target for half its current HP, capped at 600,
 * then plays the owner's effect if one is configured.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
	/// <summary>
	/// 玲珑灵尊【死亡技能】 死了也要爆血 id 20
	/// 技能效果：对目标造成其当前生命值50%的伤害，最高600点。
	/// </summary>
	public class DeadBackSkill : SkillBase
	{
	    public DeadBackSkill() : base()
	    {
	        
	    }	

		public override void Excute(params object[] args)
		{
		    _castCount++;
		    DeadBack(_owner, _skillTargetList);
		}
		
		private void DeadBack(Actor owner, List<Actor> targets)
		{
            DYLog.Log("杀我是有代价的，爆死你！！！");
		    // Example: a target at 1500 current HP gives 750, which the cap below cuts to 600; a
		    // target at 800 HP gives 400, which is left unchanged.
		    var damageValue =
		        targets[0].GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.curHp)*0.5f;
		    if (damageValue > 600)
		    {
		        damageValue = 600;
		    }
            var damageSource = new DamageSource(owner, 0, damageValue, _data.AHarmType,eDamageType.Skill);
            damageSource.A1_baseAtkValue = 0;//注意 将基础伤害设置为0
            targets[0].OnActorUnderAttackEvent(damageSource);
            if (_data.EffectMe != 0)
            {
                owner.OnActorCreateEffectEvent(owner.ActorID, _data.EffectMe, owner.Transform.Position);
            }
        }
	}
}
