/*
 * Adds the configured temporary attribute changes to the owner only while the owner's criChance is
 * not above 0; a positive crit chance makes Excute return, and _castCount is not increased here.
 */
using UnityEngine;

namespace BattleManager
{	
	/// <summary>
	/// 顽强
	/// </summary>
	public class PhoenixSkill : SkillBase
	{
		public PhoenixSkill() : base()
		{
			
		}

		public override void Excute(params object[] args)
		{
		    var owner = _owner;
		    var critChance = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.criChance);
            if (critChance > 0.0f)
            {
                return;
            }
		    owner.GetComponent<AttriComponent>(ComponentType.AttriComponent).AddTmpAttris(_data.ChangeAttriId,
		        _data.ChangeAttriNum);
		}
	}
}
