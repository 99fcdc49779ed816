/*
 * Casting deducts SpecialValue gold, truncated to an int, from the caster's player and tags the
 * change CogsOverload; targets are not used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class OverloadSkill : SkillBase
    {
        public OverloadSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            Overload(_owner, _skillTargetList, _data);
        }

        void Overload(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("再给我8个金币，不然我不干了。");
            // Example: SpecialValue 8.7 becomes -8, so eight gold is taken.
            owner.Player.ChangeMyGold((int)-skillData.SpecialValue , eGoldChange.CogsOverload);
        }
    }
}
