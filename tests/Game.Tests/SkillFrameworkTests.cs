/*
 * Exercises the skill, buff and projectile framework on BattleManager battles. It covers cast
 * timing and cooldowns, cast caps, chance rolls, conditions, buff and aura lifetimes, how a swing
 * skill's row shapes the attack, and how each projectile kind picks and hurts targets. shooter
 * makes a stunned left-side caster of row 100112, and dummy makes a stunned right-side target with
 * dodge off at z 5 unless given. fire adds a bullet by id at the shooter's position and battle
 * line, then binds source, target and Normal damage. hurt counts any curHp under 300, the starting
 * hp of row 100111, as damage taken.
 */
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using Xunit;

public class SkillFrameworkTests
{
    [Fact]
    public void OnAttackSkillCastsOnASwingThenWaitsOutItsCooldown()
    {
        Battle battle = TestHelper.NewBattle();
        // The skill is fetched without AddSkills, so row 100113 brings skill 201001 itself.
        Actor berserker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100113, 10);
        dummy(battle, 11.2f);
        SkillBase skill = TestHelper.Skill(berserker, 201001);

        TestHelper.Run(battle, 0.1f);
        // It casts on the first swing within 0.1 s, and its effect raises atkSpeed to 1.5.
        Assert.Equal(1, skill.CastCount);
        Assert.Equal(1.5f, TestHelper.Attri(berserker).Get(AttriType.atkSpeed));
        // There is no second cast by 4.6 s and there is one by 6.1 s, so the cooldown ends between
        // those times.
        TestHelper.Run(battle, 4.5f);
        Assert.Equal(1, skill.CastCount);
        TestHelper.Run(battle, 1.5f);
        Assert.Equal(2, skill.CastCount);
    }

    [Fact]
    public void MaxCastCountStopsFurtherCasts()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        skills(unit).AddSkills(new[] { 201002 });

        TestHelper.Run(battle, 0.5f);

        // After one cast the cap blocks more: even a forced Timed cast through TestHelper.Cast
        // returns false.
        Assert.Equal(1, TestHelper.Skill(unit, 201002).CastCount);
        Assert.False(TestHelper.Cast(TestHelper.Skill(unit, 201002), eTriggerType.Timed, null));
    }

    [Fact]
    public void FailedChanceRollCastsNothing()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        skills(unit).AddSkills(new[] { 201002 });
        // CheckProble 0 makes the roll fail every time: no cast and no buff.
        TestHelper.Skill(unit, 201002).CheckProble = 0;

        TestHelper.Run(battle, 0.5f);

        Assert.Equal(0, TestHelper.Skill(unit, 201002).CastCount);
        Assert.Empty(TestHelper.Buffs(unit).BuffList);
    }

    [Fact]
    public void ConditionChecksTheOwnersAttributeAndANearbyEnemy()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        // While stunned, neither conditional skill casts.
        TestHelper.Attri(unit).Set(AttriType.stun, 1000);
        skills(unit).AddSkills(new[] { 201003, 201004 });

        TestHelper.Run(battle, 0.1f);
        Assert.Equal(0, TestHelper.Skill(unit, 201003).CastCount + TestHelper.Skill(unit, 201004).CastCount);

        TestHelper.Attri(unit).Set(AttriType.stun, 0);
        // Lower hp plus an enemy 2.5 away at x 12.5 let both skills cast on the very next frame.
        TestHelper.Attri(unit).Set(AttriType.curHp, 100);
        dummy(battle, 12.5f);
        TestHelper.Run(battle, TestHelper.Frame);
        Assert.Equal(1, TestHelper.Skill(unit, 201003).CastCount);
        Assert.Equal(1, TestHelper.Skill(unit, 201004).CastCount);
    }

    [Fact]
    public void BuffChangesAnAttributeWhileItLastsAndAnAuraWhileInRange()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor source = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10, 7);
        AttriComponent attri = TestHelper.Attri(unit);
        TestHelper.Attri(unit).Set(AttriType.stun, 1000);

        TestHelper.Buffs(unit).AddBuff(source, 3001);
        TestHelper.Buffs(unit).AddAureoleBuff(source, 3002, 3, 0);
        // Buff 3001 sets atkSpeed to 1.5 and the aura sets defNum to 30; the base values of 1 and
        // 10 are seen at the end.
        Assert.Equal(1.5f, attri.Get(AttriType.atkSpeed));
        Assert.Equal(30, attri.Get(AttriType.defNum));
        TestHelper.Run(battle, 3);
        // Adding 3001 again at 3 s refreshes it instead of stacking: at 6 s there is one 3001
        // entry and atkSpeed is still 1.5.
        TestHelper.Buffs(unit).AddBuff(source, 3001);
        TestHelper.Run(battle, 3);
        Assert.Equal(1.5f, attri.Get(AttriType.atkSpeed));
        Assert.Single(TestHelper.Buffs(unit).BuffList, b => b.ID == 3001);

        // The source's death drops the aura. 2.1 s later the refreshed buff has also ended, so
        // 3001 lasts more than 3 s and at most 5.1 s.
        source.OnActorDeadEvent(null);
        TestHelper.Run(battle, 2.1f);
        Assert.Equal(1f, attri.Get(AttriType.atkSpeed));
        Assert.Equal(10, attri.Get(AttriType.defNum));
        Assert.Empty(TestHelper.Buffs(unit).BuffList);
    }

    /// <summary>
    /// How AttackState times a swing skill by its row: the state it shows, when the skill is cast
    /// after the swing starts, and whether the normal hit still lands.
    /// </summary>
    [Theory]
    [InlineData(201010, ActorState.AttackSwing, 0.3f, false)]
    [InlineData(201011, ActorState.SkillSwing, 0.5f, false)]
    [InlineData(201012, ActorState.Attack3Swing, 0.3f, true)]
    [InlineData(201013, ActorState.Attack3Swing, 0.3f, false)]
    [InlineData(201014, ActorState.AttackSwing, 0f, true)]
    public void SwingSkillFollowsItsRow(int skillID, ActorState swingState, float castDelay, bool normalHit)
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor target = dummy(battle, 11.2f);
        skills(unit).AddSkills(new[] { skillID });
        float start = -1;
        float cast = -1;

        // start is the first frame the unit leaves Move. cast is the first frame any buff appears
        // on it, taken as the moment of the cast, both in seconds.
        for (int frame = 1; frame <= 40; frame++)
        {
            battle.Update(TestHelper.Frame);
            if (start < 0 && unit.CurrentState != ActorState.Move)
            {
                start = frame * TestHelper.Frame;
                Assert.Equal(swingState, unit.CurrentState);
            }
            if (cast < 0 && TestHelper.Buffs(unit).BuffList.Count > 0)
            {
                cast = frame * TestHelper.Frame;
            }
        }

        // The cast must fall from castDelay - 0.01 to castDelay + 0.05 after the swing starts; for
        // example, 201011 shows SkillSwing and casts about 0.5 s in.
        Assert.InRange(cast - start, castDelay - 0.01f, castDelay + 0.05f);
        // normalHit tells whether the target also lost hp from the normal attack.
        Assert.Equal(normalHit, TestHelper.Attri(target).Get(AttriType.curHp) < 300);
    }

    [Fact]
    public void SummonSwingOutlastingTheCooldownEndsWhenItsTargetDies()
    {
        Battle battle = TestHelper.NewBattle();
        Actor unit = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor target = dummy(battle, 11.2f);
        skills(unit).AddSkills(new[] { 201010 });
        // atkSpeed 5 shortens the cooldown so that the swing outlasts it.
        TestHelper.Attri(unit).Set(AttriType.atkSpeed, 5);
        // RunUntil returns true once the unit leaves Move, meaning the swing has begun.
        Assert.True(TestHelper.RunUntil(battle, () => unit.CurrentState != ActorState.Move));

        // 0.25 s later it is still swinging, and the target's death ends the swing within one
        // frame.
        TestHelper.Run(battle, 0.25f);
        Assert.Equal(ActorState.AttackSwing, unit.CurrentState);
        target.OnActorDeadEvent(null);
        TestHelper.Run(battle, TestHelper.Frame);
        Assert.NotEqual(ActorState.AttackSwing, unit.CurrentState);
    }

    [Fact]
    public void TargetedProjectileHitsItsTargetAndGoes()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        Actor target = dummy(battle, 15);

        // The target is 5 away; within 1 s the bullet hurts it and is removed from Actors.
        Projectile bullet = fire(battle, source, 501, target);
        TestHelper.Run(battle, 1);

        Assert.True(hurt(target));
        Assert.DoesNotContain(battle.Actors, a => a.ActorID == bullet.ActorID);
    }

    [Fact]
    public void PiercingProjectileHitsEachEnemyOnItsLineOnce()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        Actor first = dummy(battle, 12);
        Actor second = dummy(battle, 16);
        // aside sits at z 8, off the z 5 line, and beyond at x 19 is not reached.
        Actor aside = dummy(battle, 14, 8);
        Actor beyond = dummy(battle, 19);

        fire(battle, source, 502, first);
        TestHelper.Run(battle, 2);

        Assert.True(hurt(first) && hurt(second));
        Assert.False(hurt(aside) || hurt(beyond));
        // first counts exactly one hit, so the piercing bullet does not hit an actor twice.
        Assert.Equal(1, TestHelper.Attri(first).Get(AttriType.underAtkCount));
        // Bullet 503 is created as a NoTargetedProjectile.
        Assert.IsType<NoTargetedProjectile>(fire(battle, source, 503, first));
    }

    [Fact]
    public void BounceArrowJumpsToTheNextEnemyUpToItsCount()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        // The targets stand 3 apart at 14, 17 and 20; the one at 23 stays unhurt once the three
        // hits are spent.
        Actor[] chain = { dummy(battle, 14), dummy(battle, 17), dummy(battle, 20) };
        Actor fourth = dummy(battle, 23);

        fire(battle, source, 504, chain[0]);
        TestHelper.Run(battle, 3);

        Assert.All(chain, a => Assert.True(hurt(a)));
        Assert.False(hurt(fourth));
    }

    [Fact]
    public void BounceCureHealsAlliesInTurn()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        // The allies belong to the shooter's player; their hp is lowered to 100 so that healing
        // shows.
        Actor[] allies = { TestHelper.AddCreature(battle, source.Player, 100111, 13), TestHelper.AddCreature(battle, source.Player, 100111, 15) };
        foreach (Actor ally in allies)
        {
            TestHelper.Attri(ally).Set(AttriType.stun, 1000);
            TestHelper.Attri(ally).Set(AttriType.curHp, 100);
        }

        fire(battle, source, 506, allies[0]);
        TestHelper.Run(battle, 2);

        Assert.All(allies, a => Assert.True(TestHelper.Attri(a).Get(AttriType.curHp) > 100));
    }

    [Fact]
    public void AddtionArrowSplashesUpToItsCountWithinItsRange()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        Actor target = dummy(battle, 15);
        // The three splash dummies lie about 1.12 to 1.13 from the target. All are in reach, so
        // the count of two, not the range, decides which ones are hit.
        Actor[] splash = { dummy(battle, 15.5f, 6), dummy(battle, 16, 4.5f), dummy(battle, 14.2f, 4.2f) };
        Actor far = dummy(battle, 20);

        fire(battle, source, 505, target);
        TestHelper.Run(battle, 1);

        Assert.True(hurt(target));
        Assert.Equal(2, splash.Count(a => TestHelper.Attri(a).Get(AttriType.underAtkCount) == 1));
        // Splash hits add to underAtkCount but take no hp, and the dummy at 20 is never hit.
        Assert.All(splash, a => Assert.False(hurt(a)));
        Assert.Equal(0, TestHelper.Attri(far).Get(AttriType.underAtkCount));
    }

    [Fact]
    public void RangeHarmHurtsEnemiesAroundTheHit()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = shooter(battle);
        Actor target = dummy(battle, 15);
        // near is 1.5 from the hit point and far is 3 away.
        Actor near = dummy(battle, 16.5f);
        Actor far = dummy(battle, 18);

        fire(battle, source, 507, target);
        TestHelper.Run(battle, 1);

        Assert.True(hurt(target) && hurt(near));
        Assert.False(hurt(far));
    }

    [Fact]
    public void SoulLinkRunsThroughItsTargetsWithoutDamage()
    {
        Battle battle = TestHelper.NewBattle();
        Actor source = dummy(battle, 12);
        Actor next = dummy(battle, 14);
        Actor last = dummy(battle, 16);

        // The target list holds last while InitProjectile starts the link at next. By 0.3 s it has
        // moved on to last, and within 0.5 s more it is gone, having hurt neither.
        SoulLink link = (SoulLink)battle.AddBullet(source.Transform.Position, source.Player, 508, 0, new List<Actor> { last });
        link.InitProjectile(source, next, eDamageType.Skill);
        TestHelper.Run(battle, 0.3f);
        Assert.Equal(last, link.Target);
        TestHelper.Run(battle, 0.5f);

        Assert.DoesNotContain(battle.Actors, a => a.ActorID == link.ActorID);
        Assert.False(hurt(next) || hurt(last));
    }

    private static SkillComponent skills(Actor actor)
    {
        return actor.GetComponent<SkillComponent>(ComponentType.SkillComponent);
    }

    private static Actor shooter(Battle battle)
    {
        Actor actor = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100112, 10);
        TestHelper.Attri(actor).Set(AttriType.stun, 1000);
        return actor;
    }

    private static Actor dummy(Battle battle, float x, float z = 5)
    {
        Actor actor = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, x, z);
        TestHelper.Attri(actor).Set(AttriType.stun, 1000);
        TestHelper.Attri(actor).Set(AttriType.dodgeChance, 0);
        return actor;
    }

    private static Projectile fire(Battle battle, Actor source, int bulletID, Actor target)
    {
        // The bullet starts at the source's position on the source's battle line.
        Projectile bullet = battle.AddBullet(source.Transform.Position, source.Player, bulletID, source.MyBattleLine);
        bullet.InitProjectile(source, target, eDamageType.Normal);
        return bullet;
    }

    private static bool hurt(Actor actor)
    {
        // 300 is the starting hp these dummies have, so any drop means they took damage.
        return TestHelper.Attri(actor).Get(AttriType.curHp) < 300;
    }
}
