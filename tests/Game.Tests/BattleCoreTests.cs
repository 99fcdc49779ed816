/*
 * Tests for the battle core: each builds a fresh battle through TestHelper, advances battle time
 * with TestHelper.Run, and then checks the actor list, actor components, battle lines or the last
 * frame's events. The first test instead drives the scene through EngineLoop and Battle.Current,
 * which are shared static state, so it resets the loop before and after. The private helpers at
 * the end pull a structure's creator, the creatures of a battle, or twenty random draws.
 */
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using MsgDef;
using UnityEngine;
using Xunit;
using Vector3 = BattleManager.Vector3;

public class BattleCoreTests
{
    [Fact]
    public void BattleSceneRunsTheBattleEachFrame()
    {
        // Without this reset, objects or delayed calls left by another test would run inside these
        // frames; the reset at the end clears this test's state for later tests.
        EngineLoop.Reset();
        new GameObject("GameStart").AddComponent<GameStart>();
        new GameObject("BattleManager").AddComponent<BattleManagerTest>();

        for (int i = 0; i < 100; i++)
        {
            EngineLoop.Step(TestHelper.Frame);
        }

        // One event-list entry is expected per stepped frame, so 100 steps should give exactly 100
        // entries.
        Assert.Equal(100, Battle.Current.FightOutputList.eventList.Count);
        TestUnitInfo info = new GameObject("UnitInfo").AddComponent<TestUnitInfo>();
        info.Init(Battle.Current.LeftGOW.ActorID);
        // The info object is created only after the battle is running, and one more frame must
        // pass before its Actor and MaxHp are read.
        EngineLoop.Step(TestHelper.Frame);
        Assert.Equal(Battle.Current.LeftGOW, info.Actor);
        Assert.Equal(5000, info.MaxHp);
        EngineLoop.Reset();
    }

    [Fact]
    public void InitBuildsBothPlayersAndGodsOfWar()
    {
        Battle battle = TestHelper.NewBattle();

        // Players are ordered Left then Right, so index 0 is the left player and index 1 the
        // right.
        Assert.Equal(new[] { GroupDef.Left, GroupDef.Right }, battle.Players.Select(p => p.MyGroup));
        Assert.Equal(GroupDef.Right, battle.Players[0].EnemyGroup);
        Assert.Equal(ActorType.GodOfWar, battle.LeftGOW.ActorType);
        Assert.Equal(battle.Players[1], battle.RightGOW.Player);
        Assert.Equal(Battle.GodOfWarDataID, battle.RightGOW.DataID);
        Assert.All(battle.Players, p => Assert.Equal(ActorType.GeneralSkillActor, p.GeneralSkillActor.ActorType));
        Assert.Contains(battle.LeftGOW, battle.GetBattleLineActors(0, GroupDef.Left));
    }

    [Fact]
    public void FactoryAssemblesEachActorType()
    {
        TestHelper.LoadConfig();
        // All three use data ID 100111, so any difference in their components comes from the
        // ActorType alone; the last argument becomes the ActorID, as the bullet check shows.
        Actor structure = ActorFactory.BuildActor(ActorType.Structure, Vector3.Zero, 100111, 1);
        Actor totem = ActorFactory.BuildActor(ActorType.totem, Vector3.Zero, 100111, 2);
        Actor fog = ActorFactory.BuildActor(ActorType.OpenFOW, Vector3.Zero, 100111, 3);
        Actor carrier = ActorFactory.BuildActor(ActorType.GeneralSkillActor, Vector3.Zero, Battle.GeneralSkillActorDataID, 4);
        Actor bullet = ActorFactory.BuildActor(ActorType.Projectile, Vector3.Zero, 504, 5);

        Assert.NotNull(structure.GetComponent<CreatorComponent>(ComponentType.CreatorComponent));
        Assert.Null(structure.GetComponent<AttriComponent>(ComponentType.AttriComponent));
        Assert.Equal(ActorType.Creature, totem.ActorType);
        Assert.NotNull(totem.GetComponent<AIComponent>(ComponentType.AIComponent));
        Assert.Null(fog.GetComponent<AIComponent>(ComponentType.AIComponent));
        Assert.NotNull(carrier.GetComponent<SkillComponent>(ComponentType.SkillComponent));
        Assert.IsType<BounceArrow>(bullet.GetComponent<Projectile>(ComponentType.ProjectComponet));
        Assert.Equal(5, bullet.ActorID);
        Assert.All(new[] { structure, totem, fog, carrier, bullet }, a => Assert.NotNull(a.Transform));
    }

    [Fact]
    public void StructureProducesOneCreaturePerRoundOnItsCell()
    {
        Battle battle = TestHelper.NewBattle();
        Player left = TestHelper.Left(battle);
        // The structure sits off the grid on purpose: the spawn is expected at the centre of its
        // cell, so 10.3 and 3.7 give 10.5 and 3.5.
        Actor structure = battle.AddActor(ActorType.Structure, new Vector3(10.3f, 0, 3.7f), left, 100111, 0, CreateActorType.Normal);

        // Stopping 0.1 seconds short of a round shows nothing spawns early; the next 0.1 seconds
        // crosses the round boundary.
        TestHelper.Run(battle, Battle.RoundInterval - 0.1f);
        Assert.Empty(creatures(battle));
        TestHelper.Run(battle, 0.1f);
        SyncEvent appear = TestHelper.LastFrameEvents(battle).Single(e => e.eventType == eBattleEvent.EVT_ACTOR_APPEAR);
        Assert.Equal(new[] { 10.5f, 3.5f }, new[] { appear.pos.vX, appear.pos.vZ });
        // The count for 1701 stays at 1 after the second spawn, so it counts structures, not the
        // creatures they produce.
        Assert.Equal(1, left.StructureNum[1701]);

        TestHelper.Run(battle, Battle.RoundInterval);
        Assert.Equal(2, creatures(battle).Count);
        Assert.All(creatures(battle), c => Assert.Equal(left, c.Player));
        Assert.Equal(1, left.StructureNum[1701]);
    }

    [Fact]
    public void RefundIsAFifthForReinforcementHalfOnceCreatedElseFull()
    {
        Battle battle = TestHelper.NewBattle();
        Player left = TestHelper.Left(battle);
        CreatorComponent normal = creator(battle.AddActor(ActorType.Structure, new Vector3(5, 0, 2), left, 100111, 0, CreateActorType.Normal));
        CreatorComponent rein = creator(battle.AddActor(ActorType.Structure, new Vector3(5, 0, 8), left, 100111, 0, CreateActorType.Reinforce));

        // A normal structure refunds its full price (100) until it has produced, then half (50); a
        // reinforcement always refunds a fifth (20).
        Assert.Equal(100, normal.GetRefundPrice());
        Assert.Equal(20, rein.GetRefundPrice());
        TestHelper.Run(battle, Battle.RoundInterval);
        Assert.Equal(50, normal.GetRefundPrice());
        Assert.Equal(20, rein.GetRefundPrice());
    }

    [Fact]
    public void AssistedSpawnLandsOnTheOtherLineAtTheTeleportEdge()
    {
        Battle battle = TestHelper.NewBattle();
        Player left = TestHelper.Left(battle);
        RectangleArea area = (RectangleArea)left.TeleportArea;
        // The edge itself is outside: x 4 fails while 4.1 passes, and with centre 8 and edges at 4
        // and 12 the area spans 4 on each side.
        Assert.False(area.IsInArea(new Vector3(4, 0, 5)));
        Assert.True(area.IsInArea(new Vector3(4.1f, 0, 5)));
        Assert.Equal(new Vector3(8, 0, 5), area.GetCenter());
        Assert.Equal(new Vector3(4, 0, 5), area.GetEdge(GroupDef.Left));
        Assert.Equal(new Vector3(12, 0, 5), area.GetEdge(GroupDef.Right));

        battle.AddActor(ActorType.Structure, new Vector3(6, 0, 2), left, 100111, 0, CreateActorType.Assit);
        TestHelper.Run(battle, Battle.RoundInterval);
        Actor first = creatures(battle).Single();
        Assert.Equal(1, first.MyBattleLine);
        Assert.Contains(first, battle.GetBattleLineActors(1, GroupDef.Left));
        Assert.DoesNotContain(first, battle.GetBattleLineActors(0, GroupDef.Left));
        Assert.Equal(12.5f, first.Transform.Position.X, 1);
        Assert.Equal(5.5f, first.Transform.Position.Z, 1);

        TestHelper.Run(battle, Battle.RoundInterval);
        Assert.Equal(0, creatures(battle).Single(c => c != first).MyBattleLine);
    }

    [Fact]
    public void OneSeedGivesOneSequence()
    {
        List<int> a = sequence(TestHelper.NewBattle(7).random);
        List<int> b = sequence(TestHelper.NewBattle(7).random);
        List<int> c = sequence(TestHelper.NewBattle(8).random);

        Assert.Equal(a, b);
        // Seed 7 twice gives the same twenty values and seed 8 different ones; all lie in 0 to 2
        // and 2 does occur, so Range's upper bound 3 is exclusive.
        Assert.NotEqual(a, c);
        Assert.All(a, v => Assert.InRange(v, 0, 2));
        Assert.Contains(2, a);
    }

    [Fact]
    public void ActorTimerStopsWhenItsActorDies()
    {
        Battle battle = TestHelper.NewBattle();
        Actor actor = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        int ticks = 0;
        // Every 0.1 seconds up to 100 times; after 0.5 seconds the check allows 3 to 5 ticks to
        // absorb frame rounding.
        actor.AddTimer(0.1f, 100, () => ticks++);

        TestHelper.Run(battle, 0.5f);
        int before = ticks;
        actor.OnActorDeadEvent(null);
        // A further second after death must add no ticks, showing the timer was dropped along with
        // the actor.
        TestHelper.Run(battle, 1);
        Assert.InRange(before, 3, 5);
        Assert.Equal(before, ticks);
        Assert.DoesNotContain(actor, battle.Actors);
    }

    [Fact]
    public void NeighboursAreWithinTenOnTheOwnLineOnly()
    {
        Battle battle = TestHelper.NewBattle();
        Player left = TestHelper.Left(battle);
        Player right = TestHelper.Right(battle);
        Actor me = TestHelper.AddCreature(battle, left, 100111, 15);
        // Near and far differ only in that last argument (24 versus 26), which puts one inside and
        // one outside the neighbour range; far must still appear in Targets.
        Actor near = TestHelper.AddCreature(battle, right, 100111, 24);
        Actor far = TestHelper.AddCreature(battle, right, 100111, 26);
        Actor otherLine = battle.AddActor(ActorType.Creature, new Vector3(16, 0, 5), right, 100111, 1, CreateActorType.Normal);
        Actor friend = TestHelper.AddCreature(battle, left, 100111, 20);

        NeighbourComponent neighbours = me.GetComponent<NeighbourComponent>(ComponentType.NeighbourComponent);
        Assert.Equal(new[] { near }, neighbours.EnemyNeighbours);
        Assert.Equal(new[] { friend }, neighbours.MyNeighbours);
        Assert.DoesNotContain(otherLine, neighbours.Targets);
        Assert.Contains(far, neighbours.Targets);
    }

    private static List<int> sequence(BattleRandom random)
    {
        List<int> values = new List<int>();
        for (int i = 0; i < 20; i++)
        {
            values.Add(random.Range(0, 3));
        }
        return values;
    }

    private static CreatorComponent creator(Actor structure)
    {
        return structure.GetComponent<CreatorComponent>(ComponentType.CreatorComponent);
    }

    private static List<Actor> creatures(Battle battle)
    {
        // Only Creature actors count, so structures, gods of war and skill actors are left out.
        return battle.Actors.Where(a => a.ActorType == ActorType.Creature).ToList();
    }
}
