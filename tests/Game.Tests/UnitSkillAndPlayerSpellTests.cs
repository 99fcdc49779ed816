/*
 * Each test builds a fresh battle with seed 0. It places creatures of fixed data rows for the left
 * player and targets for the right, usually of the Dummy row. It then either steps frames until a
 * condition holds or casts a player spell through CastGeneralSkill at the shared point (20, 0, 5).
 * Results are checked against attributes, buffs, player gold, the actor list and the sync events
 * of the last frame, so events are read right after the frame that produced them. Shots records
 * bullet events frame by frame, which lets a test compare both targets and timing.
 */
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using MsgDef;
using Xunit;
using Vector3 = BattleManager.Vector3;

/// <summary>
/// The unit skills after PandaFor, cast by creatures of the shipped rows in a battle, and the
/// player's spells, cast by the left player's carrier at a point.
/// </summary>
public class UnitSkillAndPlayerSpellTests
{
    /// <summary>
    /// Row of the right-side targets; the assertions below treat its hp as starting at 1000, as in
    /// 1000 - 40 * 2.5f.
    /// </summary>
    private const int Dummy = 107001;
    /// <summary>
    /// Target point of every cast call; x 20 is also where add puts a left creature by default.
    /// </summary>
    private static readonly Vector3 _point = new Vector3(20, 0, 5);

    private static Actor add(Battle battle, int dataID, float x = 20)
    {
        return TestHelper.AddCreature(battle, TestHelper.Left(battle), dataID, x);
    }

    private static Actor[] dummies(Battle battle, params float[] xs)
    {
        return TestHelper.AddCreatures(battle, TestHelper.Right(battle), Dummy, xs);
    }

    /// <summary>
    /// Casts through the left player's spell carrier and returns whether the battle accepted the
    /// cast.
    /// </summary>
    private static bool cast(Battle battle, int skillID)
    {
        return battle.CastGeneralSkill(TestHelper.Left(battle).ID, skillID, _point);
    }

    private static float attri(Actor actor, AttriType type)
    {
        return TestHelper.Attri(actor).Get(type);
    }

    private static bool hasBuff(Actor actor, int buffID)
    {
        return TestHelper.Buffs(actor).GetBuff(buffID) != null;
    }

    [Fact]
    public void PandaSndGivesTheAddingPlayerItsTruncatedValueAtBirth()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107004);

        // No frame is run before the check, so the 50 gold must be paid while AddActor builds the
        // creature.
        Assert.Equal(50, TestHelper.Left(battle).MyGold);
    }

    [Fact]
    public void PandaTriEarnsTheVictimsKillGoldAgain()
    {
        Battle battle = TestHelper.NewBattle();
        Actor panda = add(battle, 107004);
        Actor victim = dummies(battle, 21)[0];
        int gold = TestHelper.Left(battle).MyGold;

        Assert.True(TestHelper.RunUntil(battle, () => victim.Dead));

        // Two amounts of 10 on top of the gold held before the fight; the single rob event of the
        // death frame reports the second one as iArg1 10.
        Assert.Equal(gold + 10 + 10, TestHelper.Left(battle).MyGold);
        SyncEvent rob = TestHelper.FrameEvents(battle, eBattleEvent.EVT_ROB_GOLD).Single();
        Assert.Equal(new[] { panda.ActorID, 10, 2, 1 }, new[] { rob.id, rob.iArg1, rob.iArg2, rob.iArg3 });
    }

    [Fact]
    public void PhoenixAddsItsSwingDefenceOnlyWithoutCritChance()
    {
        Battle battle = TestHelper.NewBattle();
        Actor bandit = add(battle, 107005);
        dummies(battle, 21);

        // 0.1 s is five frames, which is enough for a swing that lifts defNum from 5 to 35. Once
        // criChance is 10, the following second of swings leaves defNum back at 5.
        TestHelper.Run(battle, 0.1f);
        Assert.Equal(5 + 30, attri(bandit, AttriType.defNum));
        TestHelper.Attri(bandit).Set(AttriType.criChance, 10);
        TestHelper.Run(battle, 1);
        Assert.Equal(5, attri(bandit, AttriType.defNum));
    }

    [Fact]
    public void PullAirPullsTheEnemyToTheCellAheadOfTheCaster()
    {
        Battle battle = TestHelper.NewBattle();
        // The caster sits at x 15.6 and the footman at x 20.5, both on z 5.5. A single frame must
        // move the footman to x 16.5 on the same row.
        TestHelper.AddCreature(battle, TestHelper.Left(battle), 107006, 15.6f, 5.5f);
        Actor footman = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, 20.5f, 5.5f);

        battle.Update(TestHelper.Frame);

        Assert.Equal(new Vector3(16.5f, 0, 5.5f), footman.Transform.Position);
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_CREATEEFFECT), e => e.id == footman.ActorID && e.iArg1 == 407004);
    }

    [Fact]
    public void PurifyDispelsWhatCanBeDispelledHurtsSummonsThenAddsItsBuff()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107007);
        Actor target = dummies(battle, 21)[0];
        TestHelper.Buffs(target).AddBuff(null, 3001);
        TestHelper.Buffs(target).AddBuff(null, 3002);

        battle.Update(TestHelper.Frame);

        // The three booleans are compared in order: buff 3001 is gone, while buff 3002 and the
        // skill's own buff 37001 are present.
        Assert.Equal(new[] { false, true, true }, new[] { 3001, 3002, 37001 }.Select(id => hasBuff(target, id)));
        // All four values are read in the same frame: curHp 700 is 300 taken from the dummy's
        // 1000, alongside the other three attributes the buffs leave.
        Assert.Equal(new[] { 700f, 1, 20, -1 }, new[] { AttriType.curHp, AttriType.atkSpeed, AttriType.defNum, AttriType.moveSpeed }.Select(t => attri(target, t)));
    }

    [Fact]
    public void RobGoldMovesGoldFromTheTargetsPlayerOnASwing()
    {
        Battle battle = TestHelper.NewBattle();
        Actor bandit = add(battle, 107005);
        dummies(battle, 21);

        // Stops at the first frame in which the left player's gold changes, so the rob event read
        // below belongs to that frame.
        Assert.True(TestHelper.RunUntil(battle, () => TestHelper.Left(battle).MyGold != 0));

        // Gold is moved rather than created: the left gains 25 and the right drops to -25, so a
        // player's gold may go negative.
        Assert.Equal(new[] { 25, -25 }, battle.Players.Select(p => p.MyGold));
        SyncEvent rob = TestHelper.FrameEvents(battle, eBattleEvent.EVT_ROB_GOLD).Single();
        Assert.Equal(new[] { bandit.ActorID, 25, 1, 1 }, new[] { rob.id, rob.iArg1, rob.iArg2, rob.iArg3 });
    }

    [Fact]
    public void StoneSkinStunsAndWeakensItsMeleeAttackSource()
    {
        Battle battle = TestHelper.NewBattle();
        Actor gargoyle = add(battle, 107008);
        Actor attacker = dummies(battle, 21)[0];

        // Runs until the right creature is first stunned. The checks then show that the gargoyle
        // recorded it as its attack source, buffed it to defNum -10 and cleared its attack target.
        Assert.True(TestHelper.RunUntil(battle, () => attri(attacker, AttriType.stun) > 0));

        Assert.Same(attacker, gargoyle.GetComponent<FocusComponent>(ComponentType.ForcusComponent).AckSource);
        Assert.True(hasBuff(attacker, 37002));
        Assert.Equal(-10, attri(attacker, AttriType.defNum));
        Assert.Null(attacker.GetComponent<AttackComponent>(ComponentType.AttackComponent).Target);
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_CREATEEFFECT), e => e.id == attacker.ActorID && e.iArg1 == 407007);
    }

    [Fact]
    public void SkeletonSummonCallsTwoAndOneMorePerChargedSkeletonInRange()
    {
        Battle battle = TestHelper.NewBattle();
        Player left = TestHelper.Left(battle);
        // Three skeleton-row allies are placed at x 18, 22 and 10 before the caster arrives at x
        // 20.
        Actor[] skeletons = TestHelper.AddCreatures(battle, left, 1453, 18, 22, 10);

        add(battle, 107003);

        // Adding the caster fires the skill at once: two summons, plus one for each of the two
        // skeletons near x 20. Those two have their skeletonTimes spent to 0, while the one at x
        // 10 keeps 1.
        Assert.Equal(2 + 2, battle.Actors.Count(a => a.DataID == 107002 && a.Player == left));
        Assert.Equal(new[] { 0f, 0, 1 }, skeletons.Select(s => attri(s, AttriType.skeletonTimes)));
    }

    [Fact]
    public void MagicActiveShootsEachTargetAndPowersUpForItsMana()
    {
        Battle battle = TestHelper.NewBattle();
        Actor mage = add(battle, 107009);
        Actor[] targets = dummies(battle, 22, 23);

        // In a single frame both bullets leave at frame 0, one for each target, in placement
        // order.
        Assert.Equal(new[] { (0, targets[0].ActorID), (0, targets[1].ActorID) }, TestHelper.Shots(battle, TestHelper.Frame));
        Assert.True(hasBuff(mage, 37003));
        // After casting, the mage holds buff 37003 and its curMp reads 50.
        Assert.Equal(50, attri(mage, AttriType.curMp));
    }

    [Fact]
    public void SoulAttackResetsTheAttackCountAndShootsTargetsInTurn()
    {
        Battle battle = TestHelper.NewBattle();
        Actor archer = add(battle, 107010);
        Actor[] targets = dummies(battle, 22, 23);
        SkillBase skill = TestHelper.Skill(archer, 207010);

        // Runs up to the cast, so Shots counts frames from the one right after it.
        Assert.True(TestHelper.RunUntil(battle, () => skill.CastCount == 1));

        Assert.Equal(1, attri(archer, AttriType.noramlAtkCount));
        // The first target is shot in that first frame, and the second seven frames (0.14 s)
        // later, not in the same volley.
        Assert.Equal(new[] { (0, targets[0].ActorID), (7, targets[1].ActorID) }, TestHelper.Shots(battle, 0.3f));
    }

    [Fact]
    public void SoulLinkMarksEveryTargetAndLinksTheFirstToTheRest()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107011);
        Actor[] targets = dummies(battle, 21, 22, 23);

        battle.Update(TestHelper.Frame);

        Assert.All(targets, t => Assert.True(hasBuff(t, 37004)));
        SyncEvent shot = TestHelper.FrameEvents(battle, eBattleEvent.EVT_CREATE_BULLET).Single();
        // The one bullet runs from the first target (iArg2) to the second (iArg3). Its SoulLink
        // projectile keeps the third target for later.
        Assert.Equal(new[] { targets[0].ActorID, targets[1].ActorID }, new[] { shot.iArg2, shot.iArg3 });
        SoulLink link = (SoulLink)battle.GetActor(shot.id).GetComponent<Projectile>(ComponentType.ProjectComponet);
        Assert.Equal(new[] { targets[2] }, link.Targets);
    }

    [Fact]
    public void SpacialCritHitsTheAttackTargetForTwoAndAHalfTimes()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107005);
        Actor target = dummies(battle, 21)[0];

        TestHelper.Run(battle, 0.1f);

        // Five frames give one attack: 40 scaled by 2.5 is 100, so the dummy falls from 1000 to
        // 900.
        Assert.Equal(1000 - 40 * 2.5f, attri(target, AttriType.curHp));
    }

    [Fact]
    public void SpectreRaisesTheVictimForItsKiller()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107012);
        Actor victim = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, 21);

        Assert.True(TestHelper.RunUntil(battle, () => victim.Dead));

        // Only one actor of row 100111 exists after the death, so the raised one is a new actor on
        // the left side at the victim's position.
        Actor raised = battle.Actors.Single(a => a.DataID == 100111);
        Assert.Equal(TestHelper.Left(battle), raised.Player);
        Assert.Equal(victim.Transform.Position, raised.Transform.Position);
        Assert.Equal(1, attri(raised, AttriType.spectre));
        // aliveTime is compared to one decimal place, around 10.
        Assert.Equal(10, attri(raised, AttriType.aliveTime), 1);
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_ACTOR_BURY), e => e.id == victim.ActorID);
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_SHOW_APPEAR_EFFECT), e => e.id == raised.ActorID);
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_ADD_GUAGUA_EFFECT), e => e.id == raised.ActorID);
    }

    [Fact]
    public void StartFallShootsTheTargetsOneByOneOverASecond()
    {
        Battle battle = TestHelper.NewBattle();
        add(battle, 107013);
        Actor[] targets = dummies(battle, 21, 22, 23);

        // The three targets are shot at frames 17, 34 and 51, one every 17 frames (0.34 s), so all
        // fit inside 1.1 s.
        Assert.Equal(new[] { (17, targets[0].ActorID), (34, targets[1].ActorID), (51, targets[2].ActorID) }, TestHelper.Shots(battle, 1.1f));
    }

    [Fact]
    public void StrengthSkeletonGainsPerSkeletonInRangeUpToFour()
    {
        Battle battle = TestHelper.NewBattle();
        TestHelper.AddCreatures(battle, TestHelper.Left(battle), 1453, 17, 18, 19, 21, 22, 12);

        Actor necromancer = add(battle, 107003);
        battle.Update(TestHelper.Frame);

        Assert.Equal(20 + 4 * 5, attri(necromancer, AttriType.minAtk));
        SyncEvent effect = TestHelper.FrameEvents(battle, eBattleEvent.EVT_CREATEEFFECT).Single(e => e.id == necromancer.ActorID);
        Assert.Equal(new[] { 54f, 60 }, new[] { effect.iArg1, effect.fArg2 });
    }

    [Fact]
    public void TrollHunterShootsAndBurnsItsOwnHealth()
    {
        Battle battle = TestHelper.NewBattle();
        Actor hunter = add(battle, 107014);
        Actor target = dummies(battle, 22)[0];

        Assert.Equal(new[] { (0, target.ActorID) }, TestHelper.Shots(battle, TestHelper.Frame));
        Assert.Equal(500 - 60, attri(hunter, AttriType.curHp));
    }

    [Fact]
    public void BoneSurgeryBuriesAlliesAtThePointToHealTheirGodOfWar()
    {
        Battle battle = TestHelper.NewBattle();
        // The left god of war is set to 4000 hp, so a heal of 2 * 100 can be seen.
        TestHelper.Attri(battle.LeftGOW).Set(AttriType.curHp, 4000);
        // Allies at x 19.5 and 21 lie near the point and are buried; the one at x 23 is left
        // standing.
        Actor[] allies = TestHelper.AddCreatures(battle, TestHelper.Left(battle), Dummy, 19.5f, 21, 23);

        Assert.True(cast(battle, 207017));

        Assert.Equal(new[] { true, true, false }, allies.Select(a => a.Dead));
        Assert.Equal(4000 + 2 * 100, attri(battle.LeftGOW, AttriType.curHp));
        // The burials pay no gold to either player.
        Assert.Equal(new[] { 0, 0 }, battle.Players.Select(p => p.MyGold));
    }

    [Fact]
    public void FireBirdShootsTwoMoreVolleysAtTheLivingTargets()
    {
        Battle battle = TestHelper.NewBattle();
        Actor[] targets = dummies(battle, 20, 21);

        Assert.True(cast(battle, 207018));
        // Kills the second target by hand right after the cast, so the later volleys find only the
        // first target alive.
        targets[1].OnActorDeadEvent(null);

        List<(int Frame, int Target)> shots = TestHelper.Shots(battle, 3.2f);
        // Targets in bullet order: the first volley hits both targets in frame 0, then two more
        // volleys hit only the survivor. The volleys are about 75 frames (1.5 s) apart, with one
        // frame of slack allowed.
        Assert.Equal(new[] { 0, 1, 0, 0 }.Select(i => targets[i].ActorID), shots.Select(s => s.Target));
        Assert.Equal(0, shots[1].Frame);
        Assert.InRange(shots[2].Frame, 74, 76);
        Assert.InRange(shots[3].Frame - shots[2].Frame, 75, 76);
        // Ten more seconds let every bullet land: three hits of 100 each on the survivor.
        TestHelper.Run(battle, 10);
        Assert.Equal(1000 - 3 * 100, attri(targets[0], AttriType.curHp));
    }

    [Fact]
    public void GroundFissureScalesItsDamageBySquaredDistanceRings()
    {
        Battle battle = TestHelper.NewBattle();
        Actor[] targets = dummies(battle, 20.5f, 21.5f, 22.5f, 23.5f);

        Assert.True(cast(battle, 207019));

        // Dummies at 0.5, 1.5, 2.5 and 3.5 from the point lose 200, 100, 50 and 0.
        Assert.Equal(new[] { 200f, 100, 50, 0 }, targets.Select(t => 1000 - attri(t, AttriType.curHp)));
    }

    [Fact]
    public void HelpRefreshOnlySpendsTheCast()
    {
        Battle battle = TestHelper.NewBattle();
        Actor ally = add(battle, 100111);

        // The cast aimed at x 30 is refused. The one at the shared point is accepted, and an
        // immediate second one is refused.
        Assert.False(battle.CastGeneralSkill(TestHelper.Left(battle).ID, 207020, new Vector3(30, 0, 5)));
        Assert.True(cast(battle, 207020));
        Assert.False(cast(battle, 207020));

        // Refused casts are not counted and cost no mana: one cast takes 100 from the carrier's
        // 1000 curMp.
        Assert.Equal(1, TestHelper.Skill(TestHelper.Left(battle).GeneralSkillActor, 207020).CastCount);
        Assert.Equal(1000 - 100, attri(TestHelper.Left(battle).GeneralSkillActor, AttriType.curMp));
        // The ally keeps hp 300 and has no buffs, so the spell changes nothing on it.
        Assert.Equal(300, attri(ally, AttriType.curHp));
        Assert.Empty(TestHelper.Buffs(ally).BuffList);
    }

    [Fact]
    public void ObsessionBuffsAlliesAndMakesThemPickANewTarget()
    {
        Battle battle = TestHelper.NewBattle();
        Actor ally = add(battle, 100111);
        dummies(battle, 21);
        // 0.1 s lets the ally choose the dummy as its attack target before the spell.
        TestHelper.Run(battle, 0.1f);
        AttackComponent attack = ally.GetComponent<AttackComponent>(ComponentType.AttackComponent);
        Assert.NotNull(attack.Target);

        Assert.True(cast(battle, 207021));

        // The cast clears that target, returns the ally's AI to IdleState and adds 1 to its
        // atkSpeed of 1.
        Assert.Null(attack.Target);
        Assert.IsType<IdleState>(ally.GetComponent<AIComponent>(ComponentType.AIComponent).FSM.ActiveState);
        Assert.Equal(1 + 1, attri(ally, AttriType.atkSpeed));
    }

    [Fact]
    public void TroopsTakesEnemiesByEdgeDistanceAndCountsThem()
    {
        Battle battle = TestHelper.NewBattle();
        // Enemies at x 20.2, 22.3 and 22.5 measured from the point at x 20. The first two are
        // taken and the third is not.
        Actor[] enemies = TestHelper.AddCreatures(battle, TestHelper.Right(battle), 100111, 20.2f, 22.3f, 22.5f);

        Assert.True(cast(battle, 207022));

        Assert.Equal(new[] { true, true, false }, enemies.Select(a => a.Dead));
        // TroopsNum counts the two taken enemies, and no gold is paid for them.
        Assert.Equal(2, TestHelper.Left(battle).TroopsNum);
        Assert.Equal(0, TestHelper.Left(battle).MyGold);
    }

    [Fact]
    public void UnholyFrenzyDrainsEachSecondButNeverKills()
    {
        Battle battle = TestHelper.NewBattle();
        Actor ally = add(battle, Dummy);

        Assert.True(cast(battle, 207023));

        // 3.5 s holds three drains of 300, so hp goes from 1000 to 100.
        TestHelper.Run(battle, 3.5f);
        Assert.Equal(1000 - 3 * 300, attri(ally, AttriType.curHp));
        TestHelper.Run(battle, 1);
        // A fourth drain on 100 hp stops at 1 hp, which is 0.1 percent of 1000. The ally stays
        // alive and keeps buff 37006.
        Assert.Equal(new[] { 1, 0.1f }, new[] { AttriType.curHp, AttriType.curHPRate }.Select(t => attri(ally, t)));
        Assert.False(ally.Dead);
        Assert.True(hasBuff(ally, 37006));
    }
}
