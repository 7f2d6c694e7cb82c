/*
 * Drives the level scenes frame by frame through Play and checks what they draw, the events they
 * log, the statics and PlayerPrefs they set, and the scene they load. Each test begins with
 * Play.Start, which resets the level statics first. It then steps frames, presses keys or drawn
 * buttons, and asserts on time scale, audio volume, health and weapon statics. ClearEnemies is the
 * shared step for tests that need a level finished.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Pause, level complete, the tally, damage, pickups and weapons, on a level of the example's as the
// engine would run it.
public class LevelTests
{
    static void ClearEnemies()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) enemy.GetComponent<DamageManager>().ApplyDamage(100);
        Play.Frames(2);
    }

    [Fact]
    public void EscapeOrThePauseButtonPausesAndTheDialogResumesRestartsOrLeaves()
    {
        Play.Start(2);
        Play.Frames();
        // Escape pauses within the same frame: time scale and listener volume both drop to 0
        // before any further frame runs.
        Play.Key(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Play.Shows("pausedDialog"));
        // On this first pause the int pref is 1. The second pause below first sets it to 0 and
        // checks that it stays 0, so pausing itself never changes it.
        Assert.Equal(1, PlayerPrefs.GetInt("chartboost"));
        Play.Press("game/1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        // The dialog is still drawn in the frame of the press and is gone only after one more
        // frame.
        Play.Frames();
        Assert.False(Play.Shows("pausedDialog"));

        PlayerPrefs.SetInt("chartboost", 0);
        Play.Press("pause");
        Play.Frames();
        Assert.True(Play.Shows("pausedDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt("chartboost"));
        Play.Press("game/2");
        // Scene 2 has now been loaded twice, once by Play.Start and once by this restart, so
        // exactly two "scene: 2" events are expected.
        Assert.True(Play.Heard("scene: 2") && Engine.Events.Count(e => e == "scene: 2") == 2);
        Play.Frames();
        Assert.Equal(1f, Time.timeScale);
        Play.Key(KeyCode.Escape);
        Play.Press("game/3");
        // After pausing again, this button leaves the level for scene 0.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TheTallyHidesWhileTheGameIsPaused()
    {
        Play.Start(2);
        Play.Frames();
        Assert.Equal(4, Play.Count("cartex"));
        Play.Key(KeyCode.Escape);
        // While paused, the tally marks are not drawn at all.
        Assert.Equal(0, Play.Count("cartex"));
    }

    [Fact]
    public void AClearedLevelShowsItsPanelAndNextStartsTheFollowingLevel()
    {
        Play.Start(2);
        Play.Frames();
        GameObject carScript = Play.Find("carScript");
        ClearEnemies();
        // Clearing the level freezes time and hides carScript, while the completion panel is
        // drawn.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shows("levelComplete"));
        Assert.False(carScript.activeSelf);
        Play.Press("game/4");
        // Next moves from scene 2 to scene 3 and clears the pass flags, so the new level does not
        // start already passed.
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(enemylength1.pass || enemylength2.pass);
        Play.Frames();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.False(Play.Shows("levelComplete"));

        ClearEnemies();
        // On the cleared scene 3, this button reloads the same scene and restores time scale at
        // once, without waiting for a frame.
        Play.Press("game/2");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Play.Frames();
        ClearEnemies();
        // On a cleared level, this button returns to scene 0.
        Play.Press("game/1");
        Assert.Equal(0, Application.loadedLevel);
        // A level then chosen from the selection opens without the last one's panel.
        Application.LoadLevel(4);
        Play.Frames(2);
        Assert.False(Play.Shows("levelComplete"));
    }

    [Fact]
    public void TheTallyCrossesEachEnemyGoneAndClearsTheLevelOnce()
    {
        Play.Start(2);
        Play.Frames();
        Assert.Equal(0, Play.Count("carcross"));
        Play.Find("Enemy1").GetComponent<DamageManager>().ApplyDamage(100);
        Play.Frames(2);
        // Killing one of the four enemies leaves a count of 3 and crosses out one tally mark, but
        // the level is not yet recorded as cleared.
        Assert.Equal(3, enemylength1.enemycount);
        Assert.Equal(1, Play.Count("carcross"));
        Assert.NotEqual("true", PlayerPrefs.GetString("level1cleared"));
        ClearEnemies();
        Assert.True(enemylength1.pass && enemylength1.track);
        // Scene 2 records its clearance under the "level1cleared" pref as the string "true", and
        // the gun stops shooting.
        Assert.Equal("true", PlayerPrefs.GetString("level1cleared"));
        Assert.False(GunShooter1.Shooting);
        enemylength1.track = false;
        Play.Frames();
        // Once cleared, the track flag is not set again on later frames, so the clearing work runs
        // a single time.
        Assert.False(enemylength1.track);

        Play.Start(4);
        GameObject turret = Play.Find("Turret").GetComponent<LookToTarget>().turret;
        Play.Frames();
        // In scene 4 the turret stays inactive until the level is cleared. Clearing it activates
        // the turret and stores "level3cleared".
        Assert.False(turret.activeSelf);
        ClearEnemies();
        Assert.True(enemylength3.pass && turret.activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("level3cleared"));
    }

    [Fact]
    public void AnEnemyThatReachesThePlayerDamagesIt()
    {
        Play.Start(2);
        Play.Frames();
        // Moves the shield far away so the enemy's contact reaches the player instead.
        Play.Find("Shield").transform.position = new Vector3(100, 0, 100);
        Play.Frames(60);
        Assert.True(Play.Find("carstart").activeSelf);
        Assert.Equal(21, Play.Count("clockFG"));
        Assert.Equal(2f, Play.Find("HPBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Play.Find("Enemy1").transform.position = new Vector3(0, 0, 2);
        Play.Frames();
        // One enemy contact takes 20 health, from 1000 down to 980.
        Assert.Equal(980f, DamageManager1.playerHealth);
        Assert.True(Play.Heard("sound: hit"));
    }

    [Fact]
    public void PlayerHealthSoundsTheAlarmAtFifteenSmokesAtFiveAndEndsTheGameAtZero()
    {
        Play.Start(2);
        Play.Frames();
        var health = Play.Find("Player").GetComponent<DamageManager1>();
        // Health starts at 1000. These steps trace the thresholds: 1000 − 951 = 49, then 49 − 34 =
        // 15 sounds the alarm, 15 − 10 = 5 plays damage and shows smoke, and 5 − 5 = 0 ends the
        // game.
        health.ApplyDamage(951);
        Play.Frames();
        Assert.Equal(1, Play.Count("clockFG"));
        Assert.False(Play.Heard("sound: alarm"));
        health.ApplyDamage(34);
        Assert.True(Play.Heard("sound: alarm"));
        Assert.False(Play.Heard("sound: damage") || health.partical1.activeSelf);
        health.ApplyDamage(10);
        Assert.True(Play.Heard("sound: damage") && health.partical1.activeSelf);
        Assert.False(DamageManager1.isGameOver);
        health.ApplyDamage(5);
        Assert.True(DamageManager1.isGameOver);
        Play.Frames();
        // The frame after game over, the player is removed and an explosion clone is left in its
        // place.
        Assert.Null(GameObject.FindWithTag("Player"));
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void APlayerMissileWearsAnEnemyDownAndItsLastHitClearsTheLevel()
    {
        Play.Start(2);
        var enemy = Play.Find("Enemy1").GetComponent<DamageManager>();
        Play.Frames(25);
        // After 25 frames a player missile has hit this enemy once, taking it from 100 to 80 HP.
        Assert.Equal(80, enemy.HP);
        // Removes the other enemies so that this enemy's death is the one that clears the level.
        foreach (GameObject other in GameObject.FindGameObjectsWithTag("Enemy").Where(e => e != enemy.gameObject)) Object.Destroy(other);
        // With HP set to 20, the next missile hit destroys the enemy and sets the pass flag.
        enemy.HP = 20;
        Play.Frames(30);
        Assert.False(enemy.gameObject);
        Assert.True(enemylength1.pass);
    }

    [Fact]
    public void PickupsGiveAShieldArmTheMissileAndHealBelow950()
    {
        Play.Start(2);
        var pickups = Play.Find("Player").GetComponent<OnCollision2>();
        Play.Frames();
        // Deactivates carScript, presumably so no gun fires while the pickups are being collected.
        Play.Find("carScript").SetActive(false);
        DamageManager1.playerHealth = 900;
        Play.Frames(20);
        var body = Play.Find("Player").GetComponent<SphereCollider>();
        // The shield pickup makes the body a trigger, shows the shield and electric effect, and
        // turns off the Damage1 component.
        Assert.True(body.isTrigger && pickups.shiedl.activeSelf && pickups.electric.activeSelf);
        Assert.False(pickups.Damage1.enabled);
        Assert.True(WeaponLauncher2.miss);
        Assert.Equal(0, WeaponLauncher2.count);
        // A health pickup at 900 raises health to 950. The missile pickup sets miss with a launch
        // count of 0.
        Assert.Equal(950f, DamageManager1.playerHealth);
        Play.Frames(50);
        // The electric effect ends well before the shield does. After a further 450 frames,
        // trigger, shield and damage are back to normal.
        Assert.False(pickups.electric.activeSelf);
        Assert.True(body.isTrigger);
        Play.Frames(450);
        Assert.False(body.isTrigger || pickups.shiedl.activeSelf);
        Assert.True(pickups.Damage1.enabled);

        Play.Start(2);
        Play.Frames();
        DamageManager1.playerHealth = 950;
        var pickup = Play.Find("Health");
        // At 950 health, a non-autocollecting Health pickup placed on the player leaves health at
        // 950 and is not consumed.
        pickup.GetComponent<Pickup>().autoCollect = false;
        pickup.transform.position = Vector3.zero;
        Play.Frames(2);
        Assert.Equal(950f, DamageManager1.playerHealth);
        Assert.True(pickup);
    }

    [Fact]
    public void APickupHomesInExpiresAndLeavesItsWreck()
    {
        Play.Empty();
        // The receiver is a child of the gatherer, so it can act on the pickup when the pickup
        // reaches the gatherer's collider.
        var gatherer = Play.Make("gatherer").Add<SphereCollider>();
        var receiver = Play.Make("receiver").Add<OnCollision2>();
        receiver.transform.parent = gatherer.transform;
        receiver.electric = receiver.shiedl = receiver.explosionPrefab = Play.Make("electric");
        var wreck = Engine.Prefab(Play.Make("wreck"));
        // The pickup starts at x 3, within its activeDistance of 5 from the gatherer at the
        // origin. After five frames it has homed partway, to between 0.5 and 2.5.
        var pickup = Play.Make("pickup", 3).Add<Pickup>();
        pickup.gameObject.Add<SphereCollider>().isTrigger = true;
        pickup.target = gatherer.gameObject;
        pickup.autoCollect = true;
        pickup.activeDistance = 5;
        pickup.callFunction = "delay1";
        pickup.wreck = wreck;
        var stray = Play.Make("stray", 30).Add<Pickup>();
        stray.activeDistance = 100;
        stray.lifeTime = 1;
        Play.Frames(5);
        Assert.InRange(pickup.transform.position.x, 0.5f, 2.5f);
        receiver.electric.SetActive(true);
        Play.Frames(10);
        // Collection destroys the pickup, turns the electric effect off again, and spawns a clone
        // of the wreck prefab.
        Assert.False(pickup.gameObject || receiver.electric.activeSelf);
        Assert.NotNull(GameObject.Find("wreck(Clone)"));
        // The stray has no target, so it stays at x 30. With a lifeTime of 1 it is gone 40 frames
        // later.
        Play.Near(30, stray.transform.position.x);
        Play.Frames(40);
        Assert.False(stray.gameObject);
    }

    [Fact]
    public void NumberKeysChooseTheGunThatShoots()
    {
        Play.Start(2);
        Play.Frames();
        Play.Key(KeyCode.Alpha2);
        // Each number key picks a gun and shows that gun's name. Key 5 selects index 4 and fires a
        // missile within two frames.
        Assert.Equal("Minigun", Play.Find("infotext").guiText.text);
        Play.Key(KeyCode.Alpha5);
        Assert.Equal("Naparm Missile", Play.Find("infotext").guiText.text);
        Assert.Equal(4, Play.Find("carScript").GetComponent<GunShooter1>().CurrentGun);
        Play.Frames(2);
        Assert.NotNull(GameObject.Find("missile(Clone)"));
    }

    [Fact]
    public void AMissilePickupArmsWeaponLauncher2ForExactlyOneLaunch()
    {
        Play.Start(2);
        Play.Frames();
        WeaponLauncher2.miss = false;
        var shooter = Play.Find("carScript").AddComponent<GunShooter>();
        var missile = Engine.Prefab(Play.Make("bullet", tag: "bullet"));
        missile.Add<Rigidbody>();
        shooter.Guns = Enumerable.Range(0, 5).Select(i => Play.Make("launcher" + i)).ToArray();
        foreach (GameObject gun in shooter.Guns) gun.Add<WeaponLauncher2>().Missile = missile;
        shooter.CoolDown = 1;
        Play.Key(KeyCode.Alpha2);
        // A second press of the same gun key leaves CoolDown at 0, even though it was set to 1
        // above.
        Play.Key(KeyCode.Alpha2);
        Assert.Equal(0, shooter.CoolDown);
        Play.Key(KeyCode.X);
        Play.Frames(3);
        Assert.True(GunShooter.Shooting);
        // With miss false, X starts shooting but launches nothing.
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
        // Moving the "miss" pickup onto the player arms WeaponLauncher2. Five frames later exactly
        // one bullet exists and count is 1.
        Play.Find("miss").transform.position = Vector3.zero;
        Play.Frames(5);
        Assert.Single(GameObject.FindGameObjectsWithTag("bullet"));
        Assert.Equal(1, WeaponLauncher2.count);
        Play.Key(KeyCode.Z);
        Assert.True(GunShooter.Shooting);
    }
}
