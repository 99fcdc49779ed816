/*
 * Casting adds the skill's SpecialValue to the gnomeManaShield attribute of the first target, so
 * repeated casts stack on the amount already there.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    /// <summary>
    /// 魔法盾
    /// </summary>
    public class GnomeManaShieldSkill : SkillBase
    {
        public GnomeManaShieldSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            GnomeManaShield(_owner, _skillTargetList, _data);
        }

        void GnomeManaShield(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("加个盾，挡伤害。我是地精。");
            // Only targets[0] gets the shield; the caster is not touched unless it is that target.
            AttriComponent targetAttri = targets[0].GetComponent<AttriComponent>(ComponentType.AttriComponent);
            targetAttri.Add(AttriType.gnomeManaShield, skillData.SpecialValue);
        }
    }
}
