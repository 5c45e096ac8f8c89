// The console host's scenes: what Unity's scene files hold, built on the stand-in engine.
// Each object is a name and a place (art is blank), with the game's scripts added and wired as the inspector would.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Made once in Register and reused by every later build of the menu, so a volume set there
    /// survives scene loads.
    /// </summary>
    public static AudioMixer Mixer;

    public static void Register()
    {
        Mixer = new AudioMixer();
        Mixer.exposedParameters["volum"] = -10;
        // Keys are the build indices that scene loads look up. Indices 2 and 3 share one builder
        // and differ only in their text.
        StandIn.Scenes[0] = Menu;
        StandIn.Scenes[1] = Game;
        StandIn.Scenes[2] = () => Screen("You died.");
        StandIn.Scenes[3] = () => Screen("The end. Thanks for playing!");
    }

    /// <summary>
    /// The parent is set before the position, so x and z are world coordinates: Make("area", 0,
    /// 1.5f, false, player) with the player at the origin stores an offset of (0, 0, 1.5). Every
    /// object starts at y 0 and joins the scene's object list as it is constructed.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, bool shown = true, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, 0, z);
        made.SetActive(shown);
        return made;
    }

    static TextMeshProUGUI Words(string name, GameObject parent = null) => Make(name, parent: parent).AddComponent<TextMeshProUGUI>();

    static AudioSource Sound(GameObject on, string clip)
    {
        var source = on.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static void Screen(string words)
    {
        Make("words").AddComponent<Text>().text = words;
        // Named menu like the MainMenu object in scene 0, so send menu reaches MainMenu1 here.
        Make("menu").AddComponent<MainMenu1>();
    }

    static void Menu()
    {
        var menu = Make("menu").AddComponent<MainMenu>();
        menu.LoadingScreen = Make("loadingscreen", shown: false);
        // The loading bar is a child of the hidden loading screen, so it stays hidden until the
        // screen is shown. Its fill is set to 0 because an Image starts full.
        menu.LoadingBarFill = Make("loadingbar", parent: menu.LoadingScreen).AddComponent<Image>();
        menu.LoadingBarFill.fillAmount = 0;
        // Slider and mixso share one object, so slide volume V finds the Slider, and the SetVolume
        // message that follows reaches mixso.
        var volume = Make("volume");
        var mix = volume.AddComponent<mixso>();
        mix.volumeSlider = volume.AddComponent<Slider>();
        mix.mixer = Mixer;
        var tip = Make("tooltip");
        // The RectTransform is a second component beside the object's own Transform. The host
        // reports its anchoredPosition as tip at.
        tip.AddComponent<ToolTip>().toolTip = tip.AddComponent<RectTransform>();
    }

    // A monster: forBoss on the root, whose collider the area attack touches; its body hides at death.
    static forBoss Monster(string name, float x, float z, int hp, string ta, GameObject potions, bool body, GameObject parent = null)
    {
        var root = Make(name, x, z, parent: parent);
        // A root collider with the default radius of 0.5. With the area's 1.5, a monster is
        // touched when the centres are less than 2 apart.
        root.AddComponent<Collider>();
        var monster = root.AddComponent<forBoss>();
        // With body, a child at the same spot carries the Animator; without it, the root carries
        // it.
        monster.foranimator = body ? Make(name + "body", x, z, parent: root) : root;
        monster.animator = monster.foranimator.AddComponent<Animator>();
        monster.HP = hp;
        monster.ta = ta;
        monster.forPo = potions;
        return monster;
    }

    static void Stalk(forBoss monster, GameObject player, GameObject hp)
    {
        monster.gameObject.AddComponent<NavMeshAgent>();
        var stalker = monster.gameObject.AddComponent<sAI>();
        stalker.stalkerDest = player;
        stalker.stalkerEnemy = monster.gameObject;
        stalker.target2 = player.transform;
        stalker.Hp = hp;
    }

    static void Game()
    {
        var hp = Make("hp");
        hp.AddComponent<Image>();
        hp.AddComponent<HpBar>();
        var potions = Make("potions").AddComponent<potion>();
        potions.po = 1;
        potions.num = Make("potioncount").AddComponent<Text>();
        potions.say = Make("potionsay").AddComponent<Text>();
        potions.hi = new[] { "Two potions! Press r to drink one." };
        // Bar points at the hp object, the one that carries HpBar and the fill Image.
        potions.Bar = hp;
        potions.boxx = Make("potionbox", shown: false);

        var player = Make("player");
        player.AddComponent<Collider>();
        // While hidden, its collider is left out of the trigger test. Once shown it sits 1.5 from
        // the player, which is less than 0.5 + 1.5, so it touches the player at once.
        var area = Make("area", 0, 1.5f, false, player);
        area.AddComponent<Collider>().radius = 1.5f;
        area.AddComponent<AttackArea>();
        player.AddComponent<att>();
        player.AddComponent<soundwalk>().run = Sound(player, "steps");

        // While this group is hidden, its four children count as hidden too, so they neither run
        // nor collide.
        var quest = Make("questmonsters", shown: false);
        var quests = new[] { (30, 3), (30, -3), (34, 3), (34, -3) }
            .Select((p, i) => Monster("quest" + (i + 1), p.Item1, p.Item2, 100, "p", potions.gameObject, false, quest)).ToArray();
        var spawns = new[] { (-30, -30), (-60, -30), (-30, -60), (-60, -60), (-45, -80) }
            .Select((p, i) => Monster("spawn" + (i + 1), p.Item1, p.Item2, 100, "", potions.gameObject, false)).ToArray();
        // Only these nine monsters chase the player; the boss and the enemy get no NavMeshAgent or
        // sAI.
        foreach (var monster in quests.Concat(spawns))
        {
            monster.me = player;
            Stalk(monster, player, hp);
        }
        var spawner = Make("spawner").AddComponent<monall>();
        spawner.target = player.transform;
        // target2 and then tarpe2 to tarpe5 take spawns[0] to spawns[4], and pe1 to pe5 take the
        // same five objects in the same order.
        spawner.target2 = spawns[0].transform;
        spawner.tarpe2 = spawns[1].transform;
        spawner.tarpe3 = spawns[2].transform;
        spawner.tarpe4 = spawns[3].transform;
        spawner.tarpe5 = spawns[4].transform;
        spawner.pe1 = spawns[0].gameObject;
        spawner.pe2 = spawns[1].gameObject;
        spawner.pe3 = spawns[2].gameObject;
        spawner.pe4 = spawns[3].gameObject;
        spawner.pe5 = spawns[4].gameObject;
        // Hidden only after wiring. Until shown, they get no Start or Update and take no part in
        // triggers.
        foreach (var monster in spawns)
        {
            monster.gameObject.SetActive(false);
        }

        // 300 HP at (0, 50), built hidden. Its ending object is hidden too, with the ending text
        // as a child.
        var boss = Monster("boss", 0, 50, 300, "y", potions.gameObject, true);
        boss.forend = Make("ending", shown: false);
        boss.end = Words("endingtext", boss.forend);
        boss.endding = new[] { "The boss falls.", "The valley is safe again." };
        boss.gameObject.SetActive(false);
        var enemy = Monster("enemy", -10, 10, 100, "yo", potions.gameObject, true);
        enemy.fore = Make("fore", -10, 10, false);

        // forBoss1, not forBoss, and with no Collider, so no trigger reaches it.
        var dummy = Make("dummy", -10, -10).AddComponent<forBoss1>();
        dummy.HP = 100;
        dummy.foranimator = Make("dummybody", -10, -10, parent: dummy.gameObject);
        dummy.animator = dummy.foranimator.AddComponent<Animator>();

        var knife = Make("knife", parent: player);
        // One Animator is shared by KnifeAttack, KnifeAttack1 and KnifeAttack2, so knife plays
        // shows whichever of them played last.
        var knifeAnimator = knife.AddComponent<Animator>();
        var attack = knife.AddComponent<KnifeAttack>();
        attack.animm = knifeAnimator;
        attack.target = player.transform;
        attack.target2 = enemy.transform;
        attack.monq = enemy.gameObject;
        attack.damate = 50;
        var els = Make("els", parent: player);
        // KnifeAttack1 takes the four quest monsters in order: monq to monq3 are their objects,
        // monq01 to monq31 their transforms.
        var attack1 = els.AddComponent<KnifeAttack1>();
        attack1.anima = knifeAnimator;
        attack1.target = player.transform;
        attack1.monq = quests[0].gameObject;
        attack1.monq1 = quests[1].gameObject;
        attack1.monq2 = quests[2].gameObject;
        attack1.monq3 = quests[3].gameObject;
        attack1.monq01 = quests[0].transform;
        attack1.monq11 = quests[1].transform;
        attack1.monq21 = quests[2].transform;
        attack1.monq31 = quests[3].transform;
        var els2 = Make("els2", parent: player);
        // KnifeAttack2 takes the boss, then spawns[0] to spawns[4] as tarpe2 to tarpe6, with
        // transforms tarpe22, tarpe33, tarpe41, tarpe55 and tarpe66.
        var attack2 = els2.AddComponent<KnifeAttack2>();
        attack2.anima = knifeAnimator;
        attack2.target = player.transform;
        attack2.monq = boss.gameObject;
        attack2.monq01 = boss.transform;
        attack2.tarpe2 = spawns[0].gameObject;
        attack2.tarpe3 = spawns[1].gameObject;
        attack2.tarpe4 = spawns[2].gameObject;
        attack2.tarpe5 = spawns[3].gameObject;
        attack2.tarpe6 = spawns[4].gameObject;
        attack2.tarpe22 = spawns[0].transform;
        attack2.tarpe33 = spawns[1].transform;
        attack2.tarpe41 = spawns[2].transform;
        attack2.tarpe55 = spawns[3].transform;
        attack2.tarpe66 = spawns[4].transform;

        var intro = Make("intro", 0, 6);
        // Radius 1 plus the player's 0.5. Starting from the origin, move player 0 0 4.6 leaves a
        // distance of 1.4 to (0, 0, 6) and fires OnTriggerEnter on both objects.
        intro.AddComponent<Collider>().radius = 1;
        var one = intro.AddComponent<one>();
        one.sound = Sound(intro, "introsong");
        one.forst = Make("title");
        one.st1 = Make("st1", shown: false, parent: one.forst);
        one.st2 = Make("st2", shown: false, parent: one.forst);
        one.st3 = Make("st3", shown: false, parent: one.forst);
        one.Dinameg = Make("introbox");
        one.Diname = Words("introtext", one.Dinameg);
        one.story = Make("story", shown: false);
        one.Disto = Words("storytext", one.story);
        one.bod = Make("introguide", 0, 6, false);
        one.boddd = Make("introsign", 0, 4);
        one.knin = knife;
        one.els = els;
        one.els2 = els2;
        one.Tex = new[] { "A quiet valley...", "...until the monsters came." };
        one.Tex2 = new[] { "Walk up to me, stranger." };
        one.Tex3 = new[] { "Long ago a king sealed a beast here.", "The seal is breaking." };
        one.Tex4 = new[] { "Take this knife: Fire1 to strike, space for a sweep." };

        var chest = Make("chest", 10, 0);
        // Touched once the player's centre is within 1.5 of (10, 0, 0).
        chest.AddComponent<Collider>().radius = 1;
        var box = chest.AddComponent<Quest>();
        // soundelse is the chest's AudioSource; sound is a separate clip that is not attached to
        // any source here.
        box.soundelse = Sound(chest, "");
        box.sound = new AudioClip { name = "open" };
        box.whathappen = Words("chesttext");
        box.tex = new[] { "The chest creaks open.", "Monsters wake to the east!" };
        box.boxxx = Make("chestlid", 10, 0, parent: chest);
        box.monn = Make("chestmark", 10, 0);
        // The hidden group that holds the four quest monsters, also given to Dialogue as monnn.
        box.monq = quest;

        // guide, elder and king have no collider, so they fire no triggers.
        var guide = Make("guide", 0, -12);
        var elder = Make("elder", 20, 0);
        var face = elder.AddComponent<tiammm>();
        face.who = player.transform;
        face.whop = elder.transform;
        var king = Make("king", 0, 40);
        var chick = Make("chick", -20, 0, false);
        // Dialogue sits on the player, with elder, king and guide as target, target2 and target3.
        var talk = player.AddComponent<Dialogue>();
        talk.namee = "You";
        talk.namer = "Elder";
        talk.namet = "King";
        talk.target = elder.transform;
        talk.target2 = king.transform;
        talk.target3 = guide.transform;
        talk.chik1 = chick.transform;
        talk.chikf = chick;
        // elderchick is hidden at (21, 0) next to the elder, apart from the chick at (-20, 0).
        talk.chik = Make("elderchick", 21, 0, false);
        talk.boo = Make("boo", 0, -12, parent: guide);
        // boss here is the king object; the boss monster is bod.
        talk.boss = king;
        talk.bod = boss.gameObject;
        talk.monnn = quest;
        talk.hp = hp;
        talk.objj = Make("questdone", shown: false);
        talk.sun = Make("sun");
        talk.pon = Make("pon", shown: false);
        talk.ramm = Make("ramm", shown: false);
        // The dialogue box starts hidden, with diname and ditext as children that hide with it.
        talk.dialogue = Make("dialogue", shown: false);
        talk.Diname = Words("diname", talk.dialogue);
        talk.Di = Words("ditext", talk.dialogue);
        talk.forwalk = Words("walkhint");
        talk.forwa = Words("saytext");
        talk.forta = Words("chicktext");
        talk.box1 = Make("box1");
        talk.box2 = Make("box2", shown: false);
        talk.box3 = Make("box3");
        talk.box4 = Make("box4");
        talk.box5 = Make("box5", shown: false);
        talk.forlook = new[] { "Defeat the beast at the king's gate.", "Go to the elder.", "Go to the king.", "Go to the guide.", "Find the elder's chick." };
        talk.Tex1 = new[] { "Guide: The elder needs help.", "Guide: Clear the monsters first." };
        talk.Tex = new[] { "Elder, the monsters are gone.", "Thank you. My chick ran west." };
        talk.who = new[] { "1", "2" };
        talk.Texll = new[] { "You pick up the chick.", "There it is! Press q.", "Give it back: press v." };
        talk.Texx = new[] { "My chick! Thank you.", "The king waits north." };
        talk.Tex2 = new[] { "My king.", "The seal broke. Fight the beast!" };
        talk.who2 = new[] { "1", "2" };
    }
}
