/*
 * Runs one xUnit test per game job, each time loading a scene by index through StandIn.Load and
 * then feeding text commands (move, wait, press, send, slide, mouse) to Host.Do before checking
 * components found by object name. The lookup helpers and Game/Arm read static state shared by
 * every test, which is why the assembly attribute below runs the tests one at a time. Most tests
 * start from Game, which loads scene 1, and some call Arm to walk into the intro trigger first.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, on the host's own scenes, driven by its commands.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so error output is muted and the scenes are
    /// registered again before every test.
    /// </summary>
    public JobTests()
    {
        Console.SetError(TextWriter.Null);
        Scenes.Register();
    }

    /// <summary>
    /// First throws if no loaded object has this name, and returns the earliest match when names
    /// repeat.
    /// </summary>
    internal static GameObject Find(string name) => StandIn.Objects.First(o => o.name == name);
    internal static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// activeInHierarchy is false whenever the object or any parent is inactive, so a hidden parent
    /// counts as not shown.
    /// </summary>
    internal static bool Shown(string name) => Find(name).activeInHierarchy;
    internal static string Words(string name) => Get<TextMeshProUGUI>(name).text;

    /// <summary>
    /// Each command runs through Host.Do to the end before the next begins, so a "wait" delays
    /// every command after it.
    /// </summary>
    internal static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Do(command);
        }
    }

    /// <summary>
    /// The extra tenth of a second lets the scene run briefly before a test acts on it.
    /// </summary>
    internal static void Game()
    {
        StandIn.Load(1);
        Play("wait 0.1");
    }

    // The intro's trigger hands over the knife.
    internal static void Arm() => Play("move player 0 0 6", "wait 4.5");

    [Fact]
    public void MenuShowsTheLoadingBarAndLoadsTheGame()
    {
        // Scene 0 is the menu. The bar reads a third, to two places, straight after the load
        // starts, and scene 1 is active a tenth of a second later.
        StandIn.Load(0);
        Play("send menu LoadScene 1");
        Assert.True(Shown("loadingscreen"));
        Assert.Equal(0.33, Get<Image>("loadingbar").fillAmount, 2);
        Play("wait 0.1");
        Assert.Equal(1, StandIn.Scene);
    }

    [Fact]
    public void VolumeSliderStartsAtTheMixerAndSetsIt()
    {
        StandIn.Load(0);
        Play("wait 0.1");
        // The slider first shows the mixer's -10, and sliding writes -30 to the mixer parameter
        // named "volum".
        Assert.Equal(-10, Get<Slider>("volume").value);
        Play("slide volume -30");
        Scenes.Mixer.GetFloat("volum", out var volume);
        Assert.Equal(-30, volume);
    }

    [Fact]
    public void DeathScreenButtonLoadsTheSceneItNames()
    {
        StandIn.Load(2);
        // Scene 2 is the death screen, and its button loads scene 1.
        Play("send menu LoadScenedie 1", "wait 0.1");
        Assert.Equal(1, StandIn.Scene);
    }

    [Fact]
    public void HealthBarFollowsDamageAndHeal()
    {
        Game();
        // With a 1000 hp bar, 250 damage leaves 750/1000 = 0.75, and heal brings it to 900/1000 =
        // 0.9, so a heal adds 150.
        Get<HpBar>("hp").Damage(250);
        Play("wait 0.1");
        Assert.Equal(0.75, Get<Image>("hp").fillAmount, 2);
        Get<HpBar>("hp").heal();
        Play("wait 0.1");
        Assert.Equal(0.9, Get<Image>("hp").fillAmount, 2);
    }

    [Fact]
    public void FourthKillGivesTwoPotionsAndRDrinksOne()
    {
        Game();
        foreach (var name in new[] { "spawn1", "spawn2", "spawn3", "spawn4" })
        {
            Get<forBoss>(name).TakeDamage(100);
        }
        // The message appears on the fourth kill. After 300 damage (700 hp), r drinks one potion
        // for 150, giving 850, and the count drops from 3 to 2.
        Assert.Equal("Two potions! Press r to drink one.", Get<Text>("potionsay").text);
        Assert.True(Shown("potionbox"));
        Get<HpBar>("hp").Damage(300);
        Play("press r", "wait 0.1");
        Assert.Equal(850, Get<HpBar>("hp").RHp);
        Assert.Equal("2", Get<Text>("potioncount").text);
        Assert.Equal("Two potions! Press r to drink one.", Get<Text>("potionsay").text);
        // The potion message clears within two seconds.
        Play("wait 2");
        Assert.Equal("", Get<Text>("potionsay").text);
    }

    [Fact]
    public void KnifeHitsItsEnemyWithinFive()
    {
        Game();
        Arm();
        // At (-10, 0, 7) one swing leaves the enemy at 50. A second swing from (-10, 0, 0) leaves
        // it unchanged, and 0.6 s after the swing the animator is back to "None".
        Play("move player -10 0 7", "press Fire1");
        Assert.Equal("Knife-Attack555", Get<Animator>("knife").state);
        Assert.Equal(50, Get<forBoss>("enemy").HP);
        Play("wait 0.6", "move player -10 0 0", "press Fire1");
        Assert.Equal(50, Get<forBoss>("enemy").HP);
        Play("wait 0.6");
        Assert.Equal("None", Get<Animator>("knife").state);
    }

    [Fact]
    public void KnifeAttack1HitsEachQuestMonsterWithinFive()
    {
        Game();
        Arm();
        // From (32, 0, 0) a single swing leaves each of the four quest monsters at 50.
        Play("move player 32 0 0", "press Fire1");
        Assert.All(new[] { "quest1", "quest2", "quest3", "quest4" }, name => Assert.Equal(50, Get<forBoss>(name).HP));
    }

    [Fact]
    public void KnifeAttack2HitsTheBossAndSpawnsWithinFourAndAHalf()
    {
        Game();
        Arm();
        // At (-30, 0, -26) the swing reaches spawn1 but the boss stays at 300. From (0, 0, 46) one
        // swing takes the boss from 300 to 250.
        Play("move player -30 0 -26", "press Fire1");
        Assert.Equal(50, Get<forBoss>("spawn1").HP);
        Assert.Equal(300, Get<forBoss>("boss").HP);
        Play("move player 0 0 46", "press Fire1");
        Assert.Equal(250, Get<forBoss>("boss").HP);
    }

    [Fact]
    public void SpaceOpensTheAreaThatHitsAMonsterInside()
    {
        Game();
        // Pressing space shows the area for a tenth of a second, hiding the enemy body inside it,
        // and the area is hidden again 0.2 s later.
        Play("move player -10 0 8", "press space", "wait 0.1");
        Assert.True(Shown("area"));
        Assert.False(Shown("enemybody"));
        Play("wait 0.2");
        Assert.False(Shown("area"));
    }

    [Fact]
    public void EnemyDeathActsByItsTa()
    {
        Game();
        Find("boss").SetActive(true);
        // The boss's death hides its body and sets the ending text. It then loads scene 3 between
        // 5.9 and 6.2 seconds later.
        Get<forBoss>("boss").TakeDamage(300);
        Assert.False(Shown("bossbody"));
        Assert.Equal("The boss falls.", Words("endingtext"));
        Get<forBoss>("enemy").TakeDamage(100);
        Get<forBoss>("quest1").TakeDamage(100);
        // After the enemy and quest1 die, j reads 1.
        Assert.Equal(1, Get<Dialogue>("player").j);
        Play("wait 5.9");
        Assert.Equal(1, StandIn.Scene);
        Play("wait 0.3");
        Assert.Equal(3, StandIn.Scene);

        // Game reloads scene 1. After the enemy dies, "fore" is still hidden at 59.8 s and shown
        // by 60.1 s.
        Game();
        Get<forBoss>("enemy").TakeDamage(100);
        Play("wait 59.8");
        Assert.False(Shown("fore"));
        Play("wait 0.3");
        Assert.True(Shown("fore"));
    }

    [Fact]
    public void ForBoss1HidesItsBodyAtZero()
    {
        Game();
        // Damage of 60 leaves the body shown, and 40 more, 100 in all, hides it.
        Play("send dummy TakeDamage 60");
        Assert.True(Shown("dummybody"));
        Play("send dummy TakeDamage 40");
        Assert.False(Shown("dummybody"));
    }

    [Fact]
    public void StalkerIdlesWalksAndAttacks()
    {
        Game();
        // From (-26, 0, -20), spawn1 walks within a second and its z rises above -28. After 8.5 s
        // more it attacks once for 50 (1000 to 950), and it goes back to "stan" when the player
        // moves to the origin.
        Play("move player -26 0 -20", "wait 1");
        Assert.Equal("Walk", Get<Animator>("spawn1").state);
        Assert.True(Find("spawn1").transform.position.z > -28);
        Play("wait 8.5");
        Assert.Equal("attt", Get<Animator>("spawn1").state);
        Assert.Equal(950, Get<HpBar>("hp").RHp);
        Play("move player 0 0 0", "wait 0.1");
        Assert.Equal("stan", Get<Animator>("spawn1").state);
    }

    [Fact]
    public void MonsterAppearsWhenThePlayerComesWithinTwelve()
    {
        Game();
        Assert.False(Shown("spawn1"));
        // At (-30, 0, -19), spawn1 appears but spawn2 stays hidden.
        Play("move player -30 0 -19");
        Assert.True(Shown("spawn1"));
        Assert.False(Shown("spawn2"));
    }

    [Fact]
    public void StoryQuestPlaysFromTheGuideToTheKing()
    {
        Game();
        Assert.Equal("Go to the guide.", Words("walkhint"));
        // Each step only moves on after the one before: the guide, four quest kills, the elder
        // (t), the chick hunt (q), returning it (v), and the king (t), who gives way to the boss.
        Play("move player 0 0 -10");
        Assert.Equal("Guide: The elder needs help.", Words("saytext"));
        Play("wait 4.1");
        Assert.True(Shown("box2"));
        Assert.Equal("Go to the elder.", Words("walkhint"));
        foreach (var name in new[] { "quest1", "quest2", "quest3", "quest4" })
        {
            Get<forBoss>(name).TakeDamage(100);
        }
        Assert.True(Shown("questdone"));
        Play("move player 20 0 2");
        Assert.Equal("Elder, the monsters are gone.", Words("ditext"));
        Play("press t", "wait 2.1");
        Assert.False(Shown("dialogue"));
        Assert.True(Shown("chick"));
        Play("press q", "wait 2.1");
        // p reads 0 after q is pressed and 2.1 s pass.
        Assert.Equal(0, Get<Dialogue>("player").p);
        Play("move player -20 0 1");
        Assert.Equal("There it is! Press q.", Words("saytext"));
        Play("press q");
        Assert.False(Shown("chick"));
        Assert.Equal("You pick up the chick.", Words("chicktext"));
        Play("wait 2.1", "move player 20 0 2");
        Assert.Equal("Give it back: press v.", Words("saytext"));
        Play("press v", "wait 0.1");
        Assert.True(Shown("elderchick"));
        Assert.Equal("My chick! Thank you.", Words("ditext"));
        Play("wait 4.1");
        Assert.Equal("Go to the king.", Words("walkhint"));
        Play("move player 0 0 37", "press t", "wait 2.1");
        Assert.False(Shown("king"));
        Assert.True(Shown("boss"));
        Assert.True(Shown("box5"));
        Assert.Equal("Defeat the beast at the king's gate.", Words("walkhint"));
    }

    [Fact]
    public void IntroPlaysThenTellsTheStoryAndHandsOverTheKnife()
    {
        Game();
        Assert.True(Shown("st1"));
        Assert.False(Shown("st2"));
        // The title is gone after 3 s, and the guide and intro music are on at 7 s. Walking to (0,
        // 0, 6) stops the music and starts the story, and 4.1 s later the knife and els objects
        // are shown while the story is hidden.
        Play("wait 3");
        Assert.False(Shown("title"));
        Assert.Equal("A quiet valley...", Words("introtext"));
        Play("wait 4");
        Assert.True(Shown("introguide"));
        Assert.True(Get<AudioSource>("intro").isPlaying);
        Play("move player 0 0 6");
        Assert.True(Shown("story"));
        Assert.False(Get<AudioSource>("intro").isPlaying);
        Assert.Equal("Long ago a king sealed a beast here.", Words("storytext"));
        Assert.False(Shown("knife"));
        Play("wait 4.1");
        Assert.True(Shown("knife") && Shown("els") && Shown("els2"));
        Assert.False(Shown("story"));
    }

    [Fact]
    public void ChestOpensWithSoundAndLinesThenShowsTheQuestMonsters()
    {
        Game();
        // Reaching (10, 0, 0) opens the lid with the "open" clip and a line. After 6.1 s the quest
        // monsters show and the text is empty.
        Play("move player 10 0 0");
        Assert.False(Shown("chestlid"));
        Assert.Equal("open", Get<AudioSource>("chest").clip.name);
        Assert.True(Get<AudioSource>("chest").isPlaying);
        Assert.Equal("The chest creaks open.", Words("chesttext"));
        Assert.False(Shown("questmonsters"));
        Play("wait 6.1");
        Assert.True(Shown("questmonsters"));
        Assert.Equal("", Words("chesttext"));
    }

    [Fact]
    public void TooltipFollowsTheMouse()
    {
        StandIn.Load(0);
        Play("mouse 100 200");
        // anchoredPosition formats as "(x, y)" with two decimals, so the tooltip sits exactly at
        // the mouse.
        Assert.Equal("(100.00, 200.00)", Get<RectTransform>("tooltip").anchoredPosition.ToString());
    }

    [Fact]
    public void ElderTurnsToFaceThePlayer()
    {
        Game();
        Play("move player 25 0 0");
        var rotation = Find("elder").transform.rotation;
        // Rotation y and w of 0.7071 (sin and cos of 45 degrees) is a 90 degree turn about the up
        // axis, toward the player at +x.
        Assert.Equal(0.7071, rotation.y, 3);
        Assert.Equal(0.7071, rotation.w, 3);
    }

    [Fact]
    public void WalkSoundEventPlaysTheRunSound()
    {
        Game();
        Play("send player WalkSound");
        Assert.True(Get<AudioSource>("player").isPlaying);
    }
}
