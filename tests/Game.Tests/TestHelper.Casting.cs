using System;
using System.Collections.Generic;
using BattleManager;
using Xunit;

/// <summary>
/// Unit skill set-up: a caster facing an enemy, run until one of its skills has been cast.
/// </summary>
public static partial class TestHelper
{
    /// <summary>
    /// A battle of seed 1 with the left caster at x 20 and the right enemy gap further on.
    /// </summary>
    public static Actor Face(int casterID, int enemyID, out Actor enemy, float gap = 1)
    {
        Battle battle = NewBattle(1);
        Actor caster = AddCreature(battle, Left(battle), casterID, 20);
        enemy = AddCreature(battle, Right(battle), enemyID, 20 + gap);
        return caster;
    }

    /// <summary>
    /// Runs frames until done holds, for the given seconds at most; says whether it held.
    /// </summary>
    public static bool RunUntil(Battle battle, Func<bool> done, float seconds = 10)
    {
        for (int i = 0; i < seconds / Frame && !done(); i++)
        {
            battle.Update(Frame);
        }
        return done();
    }

    /// <summary>
    /// Runs until the actor's skill has been cast count times, so the last frame is the cast's.
    /// </summary>
    public static SkillBase RunUntilCast(Actor actor, int skillID, int count = 1)
    {
        SkillBase skill = Skill(actor, skillID);
        Assert.True(RunUntil(actor.Battle, () => skill.CastCount >= count));
        return skill;
    }

    /// <summary>
    /// The live creatures of that unit row, in the order they came.
    /// </summary>
    public static List<Actor> Units(Battle battle, int dataID)
    {
        return battle.Actors.FindAll(a => a.ActorType == ActorType.Creature && a.DataID == dataID && !a.Dead);
    }

    /// <summary>
    /// The last frame's events of that type.
    /// </summary>
    public static List<MsgDef.SyncEvent> FrameEvents(Battle battle, int eventType)
    {
        return LastFrameEvents(battle).FindAll(e => e.eventType == eventType);
    }

    public static float Hp(Actor actor)
    {
        return Attri(actor).Get(AttriType.curHp);
    }
}
