// The scenes that the engine would load from scene files, built in code: the scripts' objects,
// the references the inspector would set, and blank placeholder art.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Scene 0 is the menu, 1 the level selection, and 2 to 6 are the levels, all built by Level.
    /// </summary>
    public static void Register()
    {
        Engine.Register(0, Menu);
        Engine.Register(1, LevelSelection);
        for (int level = 2; level <= 6; level++)
        {
            // A copy per pass: the lambdas run later, when the scene loads, and would otherwise
            // all see the loop variable's final value of 7.
            int scene = level;
            Engine.Register(scene, () => Level(scene));
        }
    }

    static Texture Art(string name) => new Texture2D { name = name, width = 32 };

    static AudioClip Sound(string name) => new AudioClip { name = name };

    /// <summary>
    /// Each skin gets 19 custom styles named skin/index, so scripts can index customStyles from 0
    /// to 18.
    /// </summary>
    static GUISkin Skin(string name) =>
        new GUISkin { name = name, customStyles = Enumerable.Range(0, 19).Select(i => new GUIStyle { name = name + "/" + i }).ToArray() };

    static GameObject Make(string name, Transform parent = null, Vector3 at = default, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.localPosition = at;
        return o;
    }

    /// <summary>
    /// The collider goes on before T, so T's object already has it; Physics counts two objects as
    /// touching when their centres are no further apart than the sum of their radii, so two radii
    /// of 1.5 touch at 3 or less.
    /// </summary>
    static T Add<T>(GameObject o, float radius) where T : Component, new()
    {
        o.AddComponent<SphereCollider>().radius = radius;
        return o.AddComponent<T>();
    }

    static void Menu()
    {
        GameObject o = Make("Menu");
        o.AddComponent<AudioSource>();
        var menu = o.AddComponent<Menu>();
        menu.helpText = Art("helpText");
        menu.musicOnText = Art("musicOn");
        menu.musicOffText = Art("musicOff");
        menu.texSoundOn = Art("soundOn");
        menu.texSoundOff = Art("soundOff");
        menu.back = Art("back");
        menu.texQuit = Art("quitDialog");
        menu.closebtn = Art("close");
        menu.setting = Art("settings");
        menu.buttonClick = Sound("click");
        menu.mySkin = Skin("menu");
        // MenuAudio is the menu's own object, the one given the AudioSource above.
        menu.MenuAudio = o;
    }

    static void LevelSelection()
    {
        GameObject o = Make("LevelSelection");
        o.AddComponent<AudioSource>();
        var levels = o.AddComponent<levelslection>();
        levels.skins = Skin("levels");
        levels.LevelLocked = Art("levelsBackground");
        levels.uLevel1 = Art("locked1");
        levels.uLevel2 = Art("locked2");
        levels.uLevel3 = Art("locked3");
        levels.uLevel4 = Art("locked4");
        levels.uLevel5 = Art("locked5");
        levels.buttonClick = Sound("click");
    }

    /// <summary>Scenes 2 to 6: the player's car with its turret and guns, four enemy cars and three pickups.</summary>
    static void Level(int scene)
    {
        GUISkin skin = Skin("game");
        AudioClip click = Sound("click");
        // One explosion prefab, kept out of the scene by Engine.Prefab, serves as the effect of
        // the player and of every enemy; only its copies appear.
        GameObject explosion = Engine.Prefab(Make("explosion"));

        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody>();
        var health = Add<DamageManager1>(player, 1.5f);
        health.hitsound = new[] { Sound("hit") };
        health.Alarm = Sound("alarm");
        health.damagesound = Sound("damage");
        health.carstart = Make("carstart", player.transform);
        health.carstart.SetActive(false);
        health.effect = explosion;
        health.partical1 = Make("smoke", player.transform);
        health.HPB = Make("HPBar").AddComponent<UnityEngine.UI.Image>();
        health.heal = Art("heal");
        health.heal1 = Art("heal1");
        health.clockBG = Art("clockBG");
        health.clockFG = Art("clockFG");
        var pickups = player.AddComponent<OnCollision2>();
        pickups.Damage1 = health;
        // Must follow Add<DamageManager1>, which put this collider on the player.
        pickups.player = player.GetComponent<SphereCollider>();
        pickups.shiedl = Make("shield", player.transform);
        // The shield icon, like the HP bar, is a root object and not a child of the player.
        pickups.shied2 = Make("shieldIcon");
        pickups.electric = Make("electric", player.transform);
        pickups.explosionPrefab = Make("missileGlow", player.transform);
        pickups.picksound = Sound("pick");
        pickups.picksoundmissile = Sound("pickMissile");
        var turning = player.AddComponent<rotate>();
        turning.s1 = Make("speedEffect1", player.transform);
        turning.s2 = Make("speedEffect2", player.transform);

        // The bonus turret that enemylength2-4 show once the level is clear, and its box.
        GameObject bonus = Make("turret", at: new Vector3(0, 0, -20));
        bonus.SetActive(false);
        Make("box", at: new Vector3(0, 0, -30), tag: "box");

        GameObject missile = Engine.Prefab(Make("missile"));
        missile.AddComponent<Rigidbody>();
        Add<OnCollision1>(missile, 0.3f);
        // The explosion lies outside the missile's tree, so Instantiate's remapping leaves each
        // missile copy pointing at the explosion prefab itself.
        missile.AddComponent<hitscript1>().explosionPrefab = explosion.transform;

        // carScript holds the car's gun control; enemylength1 turns it off when the level is clear.
        GameObject carScript = Make("carScript", player.transform);
        // The turret sits 1 above carScript, itself a child of the player, so it moves with the
        // car.
        GameObject turretObject = Make("Turret", carScript.transform, new Vector3(0, 1, 0));
        var aim = turretObject.AddComponent<LookToTarget>();
        aim.turret = bonus;
        var guns = carScript.AddComponent<GunShooter1>();
        // Five guns at one local position, 2.5 along the turret's forward axis; each launches the
        // one missile prefab.
        guns.Guns = Enumerable.Range(0, 5).Select(i => Make("Gun" + i, turretObject.transform, new Vector3(0, 0, 2.5f))).ToArray();
        foreach (GameObject gun in guns.Guns) gun.AddComponent<WeaponLauncher>().Missile = missile;
        var activation = carScript.AddComponent<Activation2>();
        activation.marines = aim;
        activation.activationdistance = 40f;
        activation.fighter = player.transform;

        // The player starts at the origin, so the enemies start 20, 25, 25 and 25 units away.
        Vector3[] places = { new Vector3(0, 0, 20), new Vector3(15, 0, 20), new Vector3(-20, 0, 15), new Vector3(0, 0, -25) };
        for (int i = 0; i < places.Length; i++)
        {
            GameObject enemy = Make("Enemy" + (i + 1), at: places[i], tag: "Enemy");
            // Each enemy gets a 1.5 collider and a DamageManager whose death effect is the shared
            // explosion.
            Add<DamageManager>(enemy, 1.5f).effect = explosion;
            var ai = enemy.AddComponent<EnemyAI>();
            ai.range = 30f;
            ai.range2 = 40f;
            ai.stop = 2f;
            enemy.AddComponent<OnCollision>();
        }

        // Each kind is both the pickup's name and its tag.
        string[] kinds = { "Health", "Shield", "miss" };
        for (int i = 0; i < kinds.Length; i++)
        {
            // x is 6i - 6, giving -6, 0 and 6 at z -5: about 7.8, 5 and 7.8 from the player's
            // start, all inside the activeDistance of 8.
            var pickup = Add<Pickup>(Make(kinds[i], at: new Vector3(6 * i - 6, 0, -5), tag: kinds[i]), 1f);
            // As triggers, pickups get OnTrigger rather than OnCollision messages from Physics.
            pickup.GetComponent<SphereCollider>().isTrigger = true;
            pickup.target = player;
            pickup.autoCollect = true;
            pickup.activeDistance = 8f;
            pickup.callFunction = "";
        }

        Make("infotext").AddComponent<GUIText>();

        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        var pause = manager.AddComponent<mainscript>();
        pause.texPause = Art("pause");
        pause.guiSkin = skin;
        pause.Paused = Art("pausedDialog");
        pause.LeveLCompleteTex = Art("levelComplete");
        pause.buttonClick = click;
        // Scenes 2 and 6 count enemies with enemylength1, which also gets carScript; 3 and 4 have
        // their own tallies, and only scene 5 reaches the else and enemylength4.
        if (scene == 2 || scene == 6)
        {
            var tally = manager.AddComponent<enemylength1>();
            tally.LeveLCompleteTex = Art("levelComplete");
            // Chained assignment: the four carcross fields share one texture, as do the four
            // cartex fields.
            tally.carcross = tally.carcross1 = tally.carcross2 = tally.carcross3 = Art("carcross");
            tally.cartex = tally.cartex1 = tally.cartex2 = tally.cartex3 = Art("cartex");
            tally.guiSkin = skin;
            tally.buttonClick = click;
            tally.carScript = carScript;
        }
        else if (scene == 3) manager.AddComponent<enemylength2>().turret = bonus;
        else if (scene == 4) manager.AddComponent<enemylength3>().turret = bonus;
        else manager.AddComponent<enemylength4>().turret = bonus;
        // Every level, whichever tally it uses, also gets a LevelComplete.
        var complete = manager.AddComponent<LevelComplete>();
        complete.LeveLCompleteTex = Art("levelComplete");
        complete.guiSkin = skin;
        complete.buttonClick = click;
    }
}
