/*
 * Checks the numbers and one-time rules behind the jobs, such as kill counting, potion grants, the
 * stalker's hit timing, the zero-hp threshold and one-time triggers. It reuses the helpers of
 * JobTests through a static import, and each test starts from Game in scene 1.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static JobTests;

// The rules that the jobs rest on.
public class RuleTests
{
    public RuleTests()
    {
        Console.SetError(TextWriter.Null);
        Scenes.Register();
    }

    [Fact]
    public void DeathActsOnceHoweverOftenHit()
    {
        Game();
        // The second hit on a dead monster changes neither j nor the potion count p.
        Get<forBoss>("quest1").TakeDamage(100);
        Get<forBoss>("quest1").TakeDamage(100);
        Assert.Equal(1, Get<Dialogue>("player").j);
        Assert.Equal(1, Get<potion>("potions").p);
    }

    [Fact]
    public void PotionsComeEveryFourthKillAndRNeedsOne()
    {
        Game();
        for (var kill = 1; kill <= 8; kill++)
        {
            Get<potion>("potions").Q1();
            // po reads 1 up to kill three, 3 from kill four to seven, and 5 at kill eight, so
            // every fourth kill adds two.
            Assert.Equal(kill < 4 ? 1 : kill < 8 ? 3 : 5, Get<potion>("potions").po);
        }
        Get<potion>("potions").po = 0;
        Get<HpBar>("hp").Damage(300);
        Play("press r", "wait 0.1");
        // With no potions left, r leaves hp at 700.
        Assert.Equal(700, Get<HpBar>("hp").RHp);
    }

    [Fact]
    public void StalkerHitsAtItsCadenceAndStartsOverWhenThePlayerWalksAway()
    {
        Game();
        var hp = Get<HpBar>("hp");
        // Standing at (-30, 0, -30), the first 50 damage lands between 6.6 and 6.7 s, and the next
        // between 16.6 and 16.8 s.
        Play("move player -30 0 -30", "wait 6.6");
        Assert.Equal(1000, hp.RHp);
        Play("wait 0.1");
        Assert.Equal(950, hp.RHp);
        Play("wait 9.9");
        Assert.Equal(950, hp.RHp);
        Play("wait 0.2");
        Assert.Equal(900, hp.RHp);
        // After walking out of range and then being placed on spawn1, the player takes exactly one
        // more hit within 10.5 s (900 to 850), so the timer restarts.
        Play("move player -30 0 -20");
        Find("player").transform.position = Find("spawn1").transform.position;
        Play("wait 10.5");
        Assert.Equal(850, hp.RHp);
    }

    [Fact]
    public void DeathScreenLoadsAtExactlyZeroHp()
    {
        Game();
        // 999 damage leaves 1 hp and scene 1 stays. The last point brings hp to 0 and loads scene
        // 2.
        Get<HpBar>("hp").Damage(999);
        Play("wait 0.2");
        Assert.Equal(1, StandIn.Scene);
        Get<HpBar>("hp").Damage(1);
        Play("wait 0.2");
        Assert.Equal(2, StandIn.Scene);
    }

    [Fact]
    public void ElderWaitsForTheFourthQuestKill()
    {
        Game();
        Play("move player 0 0 -10", "wait 4.1");
        foreach (var name in new[] { "quest1", "quest2", "quest3" })
        {
            Get<forBoss>(name).TakeDamage(100);
        }
        // After three quest kills, standing by the elder does not open the dialogue, and the
        // fourth kill opens it within a tenth of a second.
        Play("move player 20 0 2", "wait 0.5");
        Assert.False(Shown("dialogue"));
        Get<forBoss>("quest4").TakeDamage(100);
        Play("wait 0.1");
        Assert.True(Shown("dialogue"));
    }

    [Fact]
    public void ChestOpensOnlyOnce()
    {
        Game();
        // Coming back to the chest after it has opened leaves its text empty.
        Play("move player 10 0 0", "wait 6.1", "move player 0 0 0", "wait 0.1", "move player 10 0 0");
        Assert.Equal("", Words("chesttext"));
    }
}
