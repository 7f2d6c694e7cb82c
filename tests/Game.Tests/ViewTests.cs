/*
 * Builds small scenes from scratch on the empty scene and drives them with frames, axes, keys,
 * mouse and touches. It checks the visual and control scripts: fades, water, cameras, mouse look,
 * touch buttons, car turning, hit effects and simple parts. Private reads non-public fields by
 * reflection, and Touch feeds one touch and runs a frame. Expected values are the figures each
 * script produces after the stated frame counts.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Cameras, touch controls, car and hit effects, scene effects and the plain parts.
public class ViewTests
{
    /// <summary>
    /// Throws if the script has no such non-public instance field, because GetField then returns
    /// null.
    /// </summary>
    static object Private(object script, string field) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);

    /// <summary>
    /// Replaces the whole touch list with this single touch, then steps one frame so scripts see
    /// it.
    /// </summary>
    static void Touch(float x, float y, TouchPhase phase, float dx = 0, float dy = 0)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, deltaPosition = new Vector2(dx, dy) } };
        Play.Frames();
    }

    [Fact]
    public void TheLoopStartsUpdatesAndDrawsASceneWhoseScreenFadesAndWaterFlows()
    {
        Play.Empty();
        var fade = Play.Make("fade").Add<fadetransition>();
        fade.fadeTexture = new Texture2D { name = "black" };
        var wheel = Play.Make("wheel").Add<rotatewheel>();
        GameObject water = Play.Make("water");
        water.Add<Renderer>();
        water.Add<WaterMovement>();
        var change = Play.Make("changer").Add<ChangeWater>();
        change.waters = new GameObject[3];
        var none = Play.Make("none").Add<ChangeWater>();
        none.waters = new GameObject[0];
        // After 75 frames the fade is halfway, with alpha near 0.5, and the wheel has turned 135
        // degrees.
        Play.Frames(75);
        Assert.True(Play.Shows("black"));
        Play.Near(0.5f, GUI.color.a, 0.02f);
        Play.Near(135f, Quaternion.Angle(Quaternion.identity, wheel.transform.rotation), 0.5f);
        Material look = water.renderer.material;
        // The expected offset is 1.5 × 0.7 × 0.15 = 0.1575.
        Play.Near(1.5f * 0.7f * 0.15f, look.mainTextureOffset.x);
        Assert.Equal(0.5f, look.color.a);
        Assert.Equal(3f, look.mainTextureScale.y);
        Play.Key(KeyCode.Space);
        Play.Key(KeyCode.A);
        // Space and then A move the three-water changer to index 2. Return brings it back to 0.
        // The changer with an empty array stays at 0.
        Assert.Equal(2, Private(change, "currentIndex"));
        Play.Key(KeyCode.Return);
        Assert.Equal(0, Private(change, "currentIndex"));
        Assert.Equal(0, Private(none, "currentIndex"));
    }

    [Fact]
    public void CamerasLookFlyOrbitCycleAndPointAtTheEnemy()
    {
        Play.Empty();
        var fly = Play.Make("fly").Add<cameraMove>();
        Input.SetAxis("Mouse X", 10);
        Input.SetAxis("Vertical", 1);
        Play.Frames();
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Vertical", 0);
        // One frame with Mouse X at 10 turns the camera 30 degrees, and Vertical at 1 moves it 0.4
        // units.
        Play.Near(30f, Quaternion.Angle(Quaternion.identity, fly.transform.rotation));
        Play.Near(0.4f, fly.transform.position.magnitude);

        Transform car = Play.Make("car", z: 10).transform;
        var orbit = Play.Make("orbit").Add<CameraLookCar>();
        orbit.target = car;
        Play.Frames(50);
        // After 50 frames the orbit camera has swung to x between 5 and 10 while keeping about 10
        // units from the car.
        Assert.InRange(orbit.transform.position.x, 5f, 10f);
        Assert.InRange(Vector3.Distance(orbit.transform.position, car.position), 10f, 10.2f);

        var views = Play.Make("views").Add<CameraViewChange>();
        views.sideView = Play.Make("side").Add<Camera>();
        views.bonetView = Play.Make("bonnet").Add<Camera>();
        views.cameraButton = new GUISkin { customStyles = new[] { new GUIStyle { name = "camera" } } };
        Play.Frames();
        string Views() => $"{views.sideView.enabled} {views.bonetView.enabled}";
        // The camera button cycles through no camera, side camera, bonnet camera and back to none.
        Assert.Equal("False False", Views());
        Play.Press("camera");
        Assert.Equal("True False", Views());
        Play.Press("camera");
        Assert.Equal("False True", Views());
        Play.Press("camera");
        Assert.Equal("False False", Views());

        Play.Make("enemy", z: -10, tag: "Enemy").Add<Camera>();
        Play.Make("pointer").Add<mousePointer>().cursorImage = new Texture2D { name = "cursor" };
        Play.Frames();
        Rect drawn = Engine.Drawn.Single(d => d.what == "cursor").rect;
        // The cursor is drawn at screen-centre fractions: 640 × 0.533 across and 360 × 0.19 down
        // on the 1280 by 720 screen, and the system cursor is hidden.
        Play.Near(640 * 0.533f, drawn.x);
        Play.Near(360 * 0.19f, drawn.y);
        Assert.False(Screen.showCursor);
    }

    [Fact]
    public void MouseLockTurnsByDragOrTouchClampedByClampAngle()
    {
        Play.Empty();
        var lockView = Play.Make("view").Add<MouseLock>();
        Touch(100, 100, TouchPhase.Moved, 10, 100);
        // A touch moving by (10, 100) gives rotationX 5 and rotationY 20. The same move at x 1200
        // adds no turn.
        Assert.Equal(5f, lockView.rotationX);
        Assert.Equal(20f, lockView.rotationY);
        Touch(1200, 100, TouchPhase.Moved, 10, 0);
        Assert.Equal(5f, lockView.rotationX);
        // Angles outside ±360 are wrapped first: −370 + 360 = −10, which lies in range; 370 − 360
        // = 10. Then they are clamped: −30 becomes −20.
        Assert.Equal(-10f, lockView.ClampAngle(-370f, -20f, 20f));
        Assert.Equal(10f, lockView.ClampAngle(370f, -360f, 360f));
        Assert.Equal(-20f, lockView.ClampAngle(-30f, -20f, 20f));

        Application.platform = RuntimePlatform.WindowsEditor;
        Input.mousePosition = new Vector3(100, 100, 0);
        Input.SetAxis("Mouse X", 4);
        Play.Frames();
        // In the editor, Mouse X alone does not turn the view; holding the left button adds 2,
        // taking rotationX from 5 to 7.
        Assert.Equal(5f, lockView.rotationX);
        Input.Hold(KeyCode.Mouse0, true);
        Play.Frames();
        Input.Hold(KeyCode.Mouse0, false);
        Input.SetAxis("Mouse X", 0);
        Assert.Equal(7f, lockView.rotationX);
        // The final rotation is a yaw of 7 degrees about up, combined with a pitch of 20 degrees
        // about −right.
        Quaternion turned = Quaternion.AngleAxis(7f, Vector3.up) * Quaternion.AngleAxis(20f, -Vector3.right);
        Play.Near(0f, Quaternion.Angle(turned, lockView.transform.rotation), 0.1f);
    }

    [Fact]
    public void ATouchOnTheButtonMovesThePlayerAndTheMarkerFollowsAMovingTouch()
    {
        Play.Empty();
        GameObject player = Play.Make("player");
        var button = Play.Make("button").Add<GUITexture>();
        // The button spans the right strip of the screen, x 1000 to 1280, at full height.
        button.pixelInset = new Rect(1000, 0, 280, 720);
        var up = Play.Make("touch1").Add<Touch1>();
        var down = Play.Make("touch2").Add<Touch2>();
        up.player = down.player = player;
        up.shootTextureRight = down.shootTextureRight = button;
        Touch(1100, 100, TouchPhase.Began);
        // A touch near the button's bottom raises the player by 0.02. The later touches, including
        // one outside the button, leave it back at height 0.
        Play.Near(0.02f, player.transform.position.y, 0.001f);
        Touch(1100, 600, TouchPhase.Began);
        Touch(1100, 360, TouchPhase.Began);
        Touch(1100, 100, TouchPhase.Moved);
        Touch(100, 100, TouchPhase.Began);
        Play.Near(0f, player.transform.position.y, 0.001f);

        var marker = Play.Make("marker").Add<t>();
        marker.touchGesture = button;
        Touch(300, 200, TouchPhase.Began);
        Assert.Equal(1000f, button.pixelInset.x);
        Touch(300, 200, TouchPhase.Moved);
        Assert.Equal(new Rect(300, 200, 280, 720), button.pixelInset);
    }

    [Fact]
    public void TheCarTurnsOnlyWhenSlowAndHitsExplodeOrDestroyAsTheirScriptsSay()
    {
        Play.Empty();
        GameObject car = Play.Make("car", 50);
        var body = car.Add<Rigidbody>();
        var turning = car.Add<rotate>();
        turning.s1 = Play.Make("s1");
        turning.s2 = Play.Make("s2");
        Input.Hold(KeyCode.LeftArrow, true);
        Play.Frames();
        // At rest, one frame of left arrow turns the car 7 degrees. Once it moves at 25, it turns
        // no further, and both s1 and s2 are active.
        Play.Near(7f, Quaternion.Angle(Quaternion.identity, car.transform.rotation));
        body.velocity = new Vector3(0, 0, 25);
        Play.Frames(2);
        Input.Hold(KeyCode.LeftArrow, false);
        Play.Near(7f, Quaternion.Angle(Quaternion.identity, car.transform.rotation));
        Assert.True(turning.s1.activeSelf && turning.s2.activeSelf);

        Transform boom = Engine.Prefab(Play.Make("boom", tag: "boom")).transform;
        // Places a mover 1.5 units ahead of a target and sends it towards the target. Each pair
        // sits at its own x so the pairs cannot touch each other.
        GameObject Hit(string tag, float speed, float x)
        {
            GameObject hitter = Play.Make(tag, x, 1.5f, tag);
            hitter.Add<SphereCollider>().radius = 1;
            hitter.Add<Rigidbody>().velocity = new Vector3(0, 0, -speed);
            GameObject target = Play.Make("target", x);
            target.Add<SphereCollider>().radius = 1;
            return target;
        }
        var survivor = Hit("Player", 20, 0).Add<hitscript>();
        survivor.carHealth = 1;
        survivor.explosionPrefab = boom;
        GameObject slow = Hit("Player", 5, 10), missile = Hit("Enemy", 20, 20);
        slow.Add<hitscript>().explosionPrefab = missile.Add<hitscript1>().explosionPrefab = boom;
        Hit("Player", 1, 30).Add<partcls>().explosionPrefab = boom;
        GameObject wreck = Hit("Enemy", 0, 40);
        wreck.Add<Rigidbody>();
        var kinematic = wreck.Add<OnCollision3>();
        kinematic.electric = kinematic.shiedl = kinematic.explosionPrefab = Play.Make("parts");
        Play.Frames();
        // Three hits spawn the boom prefab. The survivor with carHealth 1 remains, while the slow
        // hit and the missile target are destroyed.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("boom").Length);
        Assert.True(survivor && !slow && !missile);
        Assert.True(kinematic.rigidbody.isKinematic);
        // The last Enemy-tagged object is expected to be the hitter at x 40. Moving it away ends
        // the contact, and the wreck is no longer kinematic.
        GameObject.FindGameObjectsWithTag("Enemy").Last().transform.position = new Vector3(40, 0, 10);
        Play.Frames();
        Assert.False(kinematic.rigidbody.isKinematic);
    }

    [Fact]
    public void PlainPartsRunAsWrittenAndActivateWithDelayCountsOnlyWhileEnabled()
    {
        Play.Empty();
        GameObject parts = Play.Make("parts");
        parts.Add<light>();
        parts.Add<@switch>();
        parts.Add<waypoint1>();
        parts.Add<scaleThisTimed>();
        // sight starts with a field of view of 110.
        Assert.Equal(110f, parts.Add<sight>().fieldOfViewAngle);
        var delay = parts.Add<activateWithDelay>();
        Play.Frames(50);
        delay.enabled = false;
        Play.Frames(50);
        // The delay timer advances only during the 50 enabled frames, ending near 1. The 50
        // disabled frames add nothing.
        Play.Near(1f, (float) Private(delay, "delayTime"));
        Assert.DoesNotContain(Engine.Events, e => e.StartsWith("log:"));
    }
}
