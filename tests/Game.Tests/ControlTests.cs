using UnityEngine;
using Xunit;

// Fire control, aiming and enemy driving, each on a small scene of its own.
public class ControlTests
{
    /// <summary>
    /// While the turret is inactive the aim turns to the enemy, and once it is active it turns to
    /// the box. The aiming test relies on this, so every aim starts with its turret inactive.
    /// </summary>
    static LookToTarget Marines()
    {
        var aim = Play.Make("marines").Add<LookToTarget>();
        aim.turret = Play.Make("turret");
        aim.turret.SetActive(false);
        return aim;
    }

    /// <summary>
    /// Gives the angle in degrees between where t faces and the direction to point, so 0 means
    /// facing it. For example, facing +z from the origin toward (1,0,1) gives 45.
    /// </summary>
    static float Off(Transform t, Vector3 point) => Vector3.Angle(t.forward, point - t.position);

    [Fact]
    public void ShootingIsOnOnlyWhileTheEnemyIsWithinTheDistanceOrTheLightsRange()
    {
        Play.Empty();
        // The enemy starts exactly 10 away, which equals activationdistance. Because shooting
        // stays off here, the bound is strict, and it only comes on at 9.
        Transform fighter = Play.Make("fighter").transform, enemy = Play.Make("enemy", 10, tag: "Enemy").transform;
        var one = Play.Make("one").Add<Activation1>();
        one.marines = Play.Make("aim").Add<LookToTarget1>();
        one.fighter = fighter;
        one.activationdistance = 10;
        Play.Frames();
        Assert.False(one.marines.enabled || GunShooter.Shooting);
        enemy.position = new Vector3(9, 0, 0);
        Play.Frames();
        Assert.True(one.marines.enabled && GunShooter.Shooting);

        Play.Empty();
        fighter = Play.Make("fighter").transform;
        enemy = Play.Make("enemy", 10, tag: "Enemy").transform;
        var two = Play.Make("two").Add<Activation2>();
        two.marines = Marines();
        two.fighter = fighter;
        two.activationdistance = 10;
        // While this Activation is enabled the aim is on but GunShooter1.Shooting stays off. The
        // flag is static and shared, so every script writing it counts.
        var near = Play.Make("near", 5).Add<Activation>();
        near.fighter = fighter;
        near.activationdistance = 5;
        Play.Frames();
        Assert.True(two.marines.enabled);
        Assert.False(GunShooter1.Shooting);
        near.enabled = false;
        Play.Frames();
        Assert.True(GunShooter1.Shooting);
        // At 11, one past the distance, both the aim and the flag go off.
        enemy.position = new Vector3(11, 0, 0);
        Play.Frames();
        Assert.False(two.marines.enabled || GunShooter1.Shooting);

        Play.Empty();
        enemy = Play.Make("enemy", 10, tag: "Enemy").transform;
        var search = Play.Make("search").Add<sreachRange>();
        search.marines = Marines();
        search.myLight = Play.Make("light");
        // With light range 12 the enemy at 10 is sensed and the one at exactly 12 is not.
        search.myLight.Add<Light>().range = 12;
        Play.Frames();
        Assert.True(search.marines.enabled && GunShooter.Shooting);
        enemy.position = new Vector3(12, 0, 0);
        Play.Frames();
        Assert.False(search.marines.enabled || GunShooter.Shooting);

        // No enemy at start, then the last one destroyed: nothing throws, and all is off.
        Play.Empty();
        Play.Make("player", tag: "Player");
        fighter = Play.Make("fighter").transform;
        one = Play.Make("one").Add<Activation1>();
        one.marines = Play.Make("aim").Add<LookToTarget1>();
        one.fighter = fighter;
        two = Play.Make("two").Add<Activation2>();
        two.marines = Marines();
        two.fighter = fighter;
        two.activationdistance = 10;
        search = Play.Make("search").Add<sreachRange>();
        search.marines = Marines();
        search.myLight = Play.Make("light");
        search.myLight.Add<Light>();
        var handover = Play.Make("car").Add<Activation3>();
        handover.ch = handover.gameObject.Add<EnemyAI>();
        handover.AI = handover.gameObject.Add<AICarScript>();
        handover.fighter = fighter;
        // An aim with its turret active and no enemy or box in the scene must not throw either.
        Marines().turret.SetActive(true);
        Play.Make("tracker").Add<Tracker>();
        Play.Make("pointer").Add<mousePointer>();
        Play.Frames();
        // With no enemy, Activation3 keeps the car AI on and EnemyAI off.
        Assert.True(handover.AI.enabled && !handover.ch.enabled);
        enemy = Play.Make("enemy", 5, tag: "Enemy").transform;
        Play.Frames();
        Assert.True(two.marines.enabled && GunShooter1.Shooting);
        Object.Destroy(enemy.gameObject);
        // Destroy takes effect at the end of a frame, so the second frame is the first in which
        // the scripts find no enemy.
        Play.Frames(2);
        Assert.False(two.marines.enabled || GunShooter1.Shooting);
        Assert.DoesNotContain(Engine.Events, e => e.Contains("Exception"));
    }

    [Fact]
    public void TheLightSensesWithinThirtyDegreesAndTheRayFindsAnUnhiddenEnemy()
    {
        Play.Empty();
        var sense = Play.Make("sense").Add<lightsense>();
        // A spot angle of 60 gives a half-angle of 30. The enemy at (2,0,5) lies atan(2/5) = 21.80
        // degrees off and sqrt(29) = 5.39 away, so it is sensed. At (5,0,5) it lies 45 degrees
        // off, so it is not.
        sense.gameObject.Add<Light>().spotAngle = 60;
        sense.light1 = sense.GetComponent<Light>();
        sense.marines = Marines();
        Play.Frames();
        Transform enemy = Play.Make("enemy", 2, 5, "Enemy").transform;
        Play.Frames();
        Assert.True(sense.marines.enabled && GunShooter1.Shooting);
        Assert.True(Play.Shows("Angle: 21.80") && Play.Shows("Distance: 5.39"));
        enemy.position = new Vector3(5, 0, 5);
        Play.Frames();
        Assert.False(sense.marines.enabled || GunShooter1.Shooting);
        enemy.position = new Vector3(2, 0, 5);
        Play.Frames();
        // The enemy is brought back into the cone first, so the destroy switches off a shooting
        // aim.
        Object.Destroy(enemy.gameObject);
        Play.Frames(2);
        Assert.False(sense.marines.enabled || GunShooter1.Shooting);
        Assert.DoesNotContain(Engine.Events, e => e.Contains("Exception"));

        Play.Empty();
        var eye = Play.Make("eye").Add<invisible>();
        eye.player = Play.Make("player").transform;
        Play.Make("enemy", z: 20, tag: "Enemy").Add<SphereCollider>().radius = 1;
        var hidden = Play.Make("wall", z: 10, tag: "Wall");
        hidden.Add<SphereCollider>().radius = 1;
        // Layer 2 is the engine's Ignore Raycast layer, so the wall does not block the ray and the
        // enemy is seen. On layer 0 the wall hides it and LKplayerPos is cleared.
        hidden.layer = 2;
        Play.Frames();
        Assert.True(GunShooter.Shooting);
        Assert.Equal(eye.player, eye.LKplayerPos);
        hidden.layer = 0;
        Play.Frames();
        Assert.Null(eye.LKplayerPos);
    }

    [Fact]
    public void AimingFacesTheEnemyOrTheBoxAndEasesOnlyWithinItsLimits()
    {
        Play.Empty();
        Vector3 foe = new Vector3(10, 0, 10), crate = new Vector3(-10, 0, 0);
        Play.Make("enemy", foe.x, foe.z, "Enemy");
        Play.Make("box", crate.x, crate.z, "box");
        var aim = Marines();
        var first = Play.Make("first", 5).Add<LookToTarget1>();
        // At (5,0,-31) the looker is about 31.4 from the aim and does not turn. At (5,0,-29),
        // about 29.4 away, it does.
        var looker = Play.Make("looker", 5, -31).Add<look>();
        looker.target = aim.transform;
        var orbit = Play.Make("orbit", z: 5).Add<Camera_Rotate>();
        orbit.target = first.transform;
        var tracker = Play.Make("tracker").Add<Tracker>();
        tracker.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Play.Frames();
        Assert.True(Off(aim.transform, foe) < 0.1f && Off(first.transform, foe) < 0.1f && Off(orbit.transform, first.transform.position) < 0.1f);
        Assert.True(Off(looker.transform, aim.transform.position) > 1f);
        looker.transform.position = new Vector3(5, 0, -29);
        aim.turret.SetActive(true);
        Play.Frames(200);
        Assert.True(Off(aim.transform, crate) < 0.1f && Off(looker.transform, aim.transform.position) < 0.1f);
        Assert.True(Off(tracker.transform, new Vector3(10, 0, 0)) < 0.1f);
        // Raising the enemy to height 3 on the other side leaves the tracker's heading on +x
        // unchanged.
        GameObject.FindWithTag("Enemy").transform.position = new Vector3(-10, 3, 0);
        Play.Frames(50);
        Assert.True(Off(tracker.transform, new Vector3(10, 0, 0)) < 0.1f);

        Play.Empty();
        // The "high" enemy is 50.05 away in 3D and the "low" one is 4 away. "high" still wins, so
        // nearest measures in x and z only, where high is sqrt(5) = 2.24 away against 4.
        Play.Make("high", 1, 2, "Enemy", 50);
        Play.Make("low", 0, 4, "Enemy");
        var finder = Play.Make("finder").Add<nearest>();
        finder.searchTag = "Enemy";
        finder.otherTrans = finder.transform;
        Play.Frames();
        Assert.Equal("high", finder.nearestObj.name);
    }

    [Fact]
    public void EnemyAITurnsChasesAndStopsByDistance()
    {
        Play.Empty();
        Play.Make("player", tag: "Player");
        EnemyAI Enemy(float z)
        {
            var ai = Play.Make("enemy", 1, z).Add<EnemyAI>();
            ai.range2 = 20;
            ai.stop = 3;
            return ai;
        }
        // With the player at the origin, range2 20 and stop 3: at about 30 the enemy neither moves
        // nor turns, at 15 it only turns, at 8 it closes in, and at 2.24 it holds.
        EnemyAI far = Enemy(30), turning = Enemy(15), chasing = Enemy(8), stopped = Enemy(2);
        // Facing the player from the start means the chaser moves at once, with no turn first.
        chasing.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
        Play.Frames(10);
        Assert.Equal(30f, far.transform.position.z);
        Assert.Equal(0f, Quaternion.Angle(far.transform.rotation, Quaternion.identity));
        Assert.Equal(15f, turning.transform.position.z);
        Assert.True(Quaternion.Angle(turning.transform.rotation, Quaternion.identity) > 10f);
        Assert.InRange(chasing.transform.position.z, 7.2f, 7.8f);
        Assert.Equal(2f, stopped.transform.position.z);

        var chaser = Play.Make("chaser", z: 10).Add<Enemy_a1_v2>();
        chaser.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
        Play.Frames(5);
        Play.Near(8.8f, chaser.transform.position.z);
        // The game loads its next scene, which destroys the last one's player; the chaser takes the new one and drives to it.
        Application.LoadLevel(99);
        Play.Frames();
        GameObject next = Play.Make("player", -40, tag: "Player");
        chaser = Play.Make("chaser").Add<Enemy_a1_v2>();
        Play.Frames(60);
        Assert.Same(next.transform, Enemy_a1_v2.player);
        Assert.True(chaser.transform.position.x < -5f && Off(chaser.transform, next.transform.position) < 45f);
    }

    [Fact]
    public void TheCarAIDrivesItsWaypointsUntilRadiusHandsOverToEnemyAI()
    {
        Play.Empty();
        Play.Make("player", 100, tag: "Player");
        GameObject car = Play.Make("car");
        car.Add<SphereCollider>();
        var driver = car.Add<AICarScript>();
        // The two waypoints are 10 and about 14.1 from the start. After 45 frames the car has
        // reached w0 and moved on to index 1.
        driver.waypoints = new[] { Play.Make("w0", z: 10).transform, Play.Make("w1", 10, 10).transform };
        var hand = car.Add<radius>();
        hand.ch = car.Add<EnemyAI>();
        hand.AI = driver;
        Play.Frames(45);
        Assert.Equal(1, driver.currentWaypoint);
        Assert.False(hand.ch.enabled);
        // The trigger cube is placed on the car itself, so the radius handover happens on the next
        // frame and the car then holds still.
        GameObject cube = Play.Make("cube", car.transform.position.x, car.transform.position.z, "cube");
        cube.Add<SphereCollider>().isTrigger = true;
        Play.Frames();
        // The position is taken a frame after the cube arrives, once EnemyAI has taken over, so
        // the ten frames that follow must not move the car.
        Vector3 held = car.transform.position;
        Play.Frames(10);
        Assert.True(hand.ch.enabled && !driver.enabled);
        Assert.Equal(held, car.transform.position);
        cube.transform.position = new Vector3(50, 0, 50);
        Play.Frames(2);
        Assert.True(driver.enabled && !hand.ch.enabled);

        Play.Empty();
        Play.Make("player", 100, tag: "Player");
        car = Play.Make("car");
        car.Add<SphereCollider>();
        var shieldSwitch = car.Add<radius1>();
        shieldSwitch.ch = car.Add<EnemyAI>();
        shieldSwitch.AI = car.Add<AICarScript>();
        // Unlike radius, radius1 does not hand back when the shield leaves. EnemyAI stays enabled
        // after the shield is moved 50 away.
        GameObject shield = Play.Make("shield", tag: "shield");
        shield.Add<SphereCollider>().isTrigger = true;
        Play.Frames(2);
        Assert.True(shieldSwitch.ch.enabled && !shieldSwitch.AI.enabled);
        shield.transform.position = new Vector3(50, 0, 0);
        Play.Frames(2);
        Assert.True(shieldSwitch.ch.enabled);
    }

    [Fact]
    public void Activation3HandsOverByDistanceAndTheAgentDrivesToTheSafetyPoint()
    {
        Play.Empty();
        Transform fighter = Play.Make("fighter").transform;
        Play.Make("player", 100, tag: "Player");
        GameObject enemy = Play.Make("enemy", 20, tag: "Enemy");
        var handover = enemy.Add<Activation3>();
        handover.ch = enemy.Add<EnemyAI>();
        handover.AI = enemy.Add<AICarScript>();
        handover.fighter = fighter;
        // The enemy at 20 is outside 15, so the car AI drives. At 10 it is inside, so EnemyAI
        // takes over.
        handover.activationdistance = 15;
        Play.Frames();
        Assert.True(handover.AI.enabled && !handover.ch.enabled);
        enemy.transform.position = new Vector3(10, 0, 0);
        Play.Frames();
        Assert.True(handover.ch.enabled && !handover.AI.enabled);

        GameObject runner = Play.Make("runner");
        // At speed 5, the 50 frames bring the runner 5 along, halfway to the safety point 10 away.
        runner.Add<NavMeshAgent>().speed = 5;
        runner.Add<Rigidbody>();
        var nav = runner.Add<NevMesh1>();
        nav.model = runner.transform;
        nav.safetypoint = Play.Make("safe", z: 10).transform;
        Play.Frames(50);
        Play.Near(5f, runner.transform.position.z);
        Assert.Equal(RigidbodyConstraints.FreezeAll, runner.GetComponent<Rigidbody>().constraints);
        Assert.True(Play.Heard("log: hittt"));
    }
}
