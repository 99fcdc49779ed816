/*
 * Casting raises the caster's max and current HP by a percentage of max HP, scaled by a count from
 * the owning player's structure tally.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class AddMaxHpSkill : SkillBase
    {
        public AddMaxHpSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            AddMaxHp(_owner, _skillTargetList, _data);
        }

        void AddMaxHp(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("堆肉肉");

            int count = _owner.Player.StructureNum.GetValue(1733, 0);
            // The count is capped at five. Example: a count of 8 becomes 5, so with
            // ChangeAttriNum[0] = 4 and maxHp 1000 the gain is 1000*4/100*5 = 200.
            count = count > 5 ? 5 : count;
            AttriComponent attriComp = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            float maxHp = attriComp.Get(AttriType.maxHp);
            float addHp = maxHp * skillData.ChangeAttriNum[0] / 100f * count;
            attriComp.Add(AttriType.maxHp, addHp);
            // Current HP rises by the same amount, so the gap to max HP stays as it was.
            attriComp.Add(AttriType.curHp, addHp);
        }
    }
}
