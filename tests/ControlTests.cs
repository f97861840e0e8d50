/*
 * Checks the touch controls, floating, skidmarks, SetupScale and the stats label. Each test sets
 * inputs, steps Engine.Frame and compares the result with speed times frame time worked out by
 * hand. After Engine.Reset, the constructor makes the two Joysticks, LeftJoystick and
 * RightJoystick, that every test writes to directly. AssertNear allows 1e-4 of float rounding on
 * vectors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The touch controls, floating, the skidmark mesh, SetupScale and the stats label. The tests
// play the touch device: they set the sticks' position and tapCount.
public class ControlTests
{
    readonly Joystick moveStick, rotateStick;

    public ControlTests()
    {
        Engine.Reset();
        moveStick = new GameObject("LeftJoystick").AddComponent<Joystick>();
        rotateStick = new GameObject("RightJoystick").AddComponent<Joystick>();
    }

    /// <summary>
    /// Makes a walker at (0, 0, 5) with a camera pivot at the origin turned 90 degrees about y.
    /// grounded sets what the walker's CharacterController reports.
    /// </summary>
    PlayerRelativeControl Walker(bool grounded)
    {
        GameObject walker = new GameObject("Walker");
        walker.transform.position = new Vector3(0, 0, 5);
        walker.AddComponent<CharacterController>().isGrounded = grounded;
        PlayerRelativeControl control = walker.AddComponent<PlayerRelativeControl>();
        control.moveJoystick = moveStick;
        control.rotateJoystick = rotateStick;
        control.cameraPivot = new GameObject("CameraPivot").transform;
        control.cameraPivot.rotation = Quaternion.Euler(0, 90, 0);
        control.forwardSpeed = 4;
        control.backwardSpeed = 1;
        control.sidestepSpeed = 2;
        control.jumpSpeed = 8;
        control.inAirMultiplier = 0.5f;
        return control;
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void PlayerRelativeControlMovesAlongThePivotAndFacesAwayFromIt()
    {
        PlayerRelativeControl control = Walker(true);
        // Full forward and half right for 0.5 s give 4 * 0.5 = 2 along +x and 0.5 * 2 * 0.5 = 0.5
        // along -z, taking z from 5 to 4.5.
        moveStick.position = new Vector2(0.5f, 1);
        Engine.Frame(0.5f);
        // The pivot's forward is +x and its right -z.
        AssertNear(new Vector3(2, 0, 4.5f), control.transform.position);
        // The walker faces from the pivot at the origin toward where it now stands.
        AssertNear(new Vector3(2, 0, 4.5f).normalized, control.transform.forward);
    }

    [Fact]
    public void PlayerRelativeControlJumpsOnceADoubleTapBacksSlowAndSlowsInTheAir()
    {
        PlayerRelativeControl control = Walker(true);
        // A double tap on the touch pad jumps 8 * 0.1 = 0.8 in the 0.1 s frame and drops tapCount
        // to 1, so the tap is used once.
        rotateStick.touchPad = true;
        rotateStick.tapCount = 2;
        Engine.Frame(0.1f);
        AssertNear(new Vector3(0, 0.8f, 5), control.transform.position);
        Assert.Equal(1, rotateStick.tapCount);
        // Backing at speed 1 for 0.1 s moves -0.1 in x, keeps y at 0.8 and leaves the rotation at
        // identity.
        moveStick.position = new Vector2(0, -1);
        Engine.Frame(0.1f);
        AssertNear(new Vector3(-0.1f, 0.8f, 5), control.transform.position);
        Assert.Equal(Quaternion.identity, control.transform.rotation);

        control.GetComponent<CharacterController>().isGrounded = false;
        moveStick.position = new Vector2(0, 1);
        // In the air forward speed is halved: 4 * 0.5 * 0.1 = 0.2 takes x from -0.1 to 0.1. This
        // double tap gives no jump.
        rotateStick.tapCount = 2;
        Engine.Frame(0.1f);
        // In the air the vertical speed carries on from the last move, here 0, and falls.
        AssertNear(new Vector3(0.1f, 0.8f - 0.981f * 0.1f, 5), control.transform.position);
    }

    [Fact]
    public void SidescrollControlRunsFacesAndJumpsOncePerPress()
    {
        GameObject stage = new GameObject("SideScroller");
        ParticleEmitter dust = stage.AddComponent<ParticleEmitter>();
        GameObject hero = new GameObject("Hero");
        hero.transform.parent = stage.transform;
        CharacterController character = hero.AddComponent<CharacterController>();
        character.isGrounded = true;
        SidescrollControl control = hero.AddComponent<SidescrollControl>();
        control.moveTouchPad = moveStick;
        control.jumpTouchPad = rotateStick;
        control.forwardSpeed = 4;
        control.backwardSpeed = 2;
        control.jumpSpeed = 10;
        control.inAirMultiplier = 0.5f;
        // Right at 1 for 0.5 s runs 4 * 0.5 = 2 in x. The stick's y of 0.5 does not jump.
        moveStick.position = new Vector2(1, 0.5f);
        Engine.Frame(0.5f);
        AssertNear(new Vector3(2, 0, 0), hero.transform.position);
        AssertNear(new Vector3(-3, 0, 0), dust.localVelocity);
        // Back at speed 2 for 0.5 s gives x = 1, and the jump pad gives 10 * 0.5 = 5 up. A
        // localScale.x of -1 and the flipped dust velocity mirror the hero to the left.
        moveStick.position = new Vector2(-1, 0);
        rotateStick.position = new Vector2(0, 1);
        Engine.Frame(0.5f);
        AssertNear(new Vector3(1, 5, 0), hero.transform.position);
        AssertNear(new Vector3(-1, 1, 1), hero.transform.localScale);
        AssertNear(new Vector3(3, 0, 0), dust.localVelocity);
        // With the pad still held, y stays at 5: one jump per press.
        Engine.Frame(0.5f);
        AssertNear(new Vector3(0, 5, 0), hero.transform.position);

        // In the air: half the run, and the last vertical speed, here 0, less a step of gravity.
        character.isGrounded = false;
        rotateStick.position = new Vector2(0, 0);
        // Backward speed 2 halved is 1, and over 0.5 s that gives -0.5 in x. The fall is a speed
        // of 9.81 * 0.5 carried over 0.5 s.
        Engine.Frame(0.5f);
        AssertNear(new Vector3(-0.5f, 5 - 9.81f * 0.25f, 0), hero.transform.position);
    }

    [Fact]
    public void RollABallPushesAlongItsHeadingAndSetsItsYawBack()
    {
        GameObject tilted = new GameObject("Ball");
        tilted.transform.rotation = Quaternion.Euler(20, 0, 0);
        // Neither ball is given a Rigidbody here, so the one read back later comes with RollABall.
        tilted.AddComponent<BoxCollider>();
        tilted.AddComponent<RollABall>().speed = 10;
        GameObject turned = new GameObject("Turned");
        turned.transform.rotation = Quaternion.Euler(0, 90, 0);
        turned.AddComponent<BoxCollider>();
        turned.AddComponent<RollABall>().speed = 10;
        Engine.Frame(0.02f);
        Rigidbody body = tilted.GetComponent<Rigidbody>();
        // The push follows each ball's heading but stays level: +z for the ball pitched 20
        // degrees, +x for the one turned to yaw 90.
        Assert.True(body.velocity.z > 0 && body.velocity.x == 0 && body.velocity.y == 0);
        Assert.True(body.angularVelocity.z > 0 && body.angularVelocity.x < 0);
        Assert.True(turned.GetComponent<Rigidbody>().velocity.x > 0);
        // The pitch of 20 is kept, while the turned ball's yaw goes back to 0.
        AssertNear(new Vector3(20, 0, 0), tilted.transform.localEulerAngles);
        Assert.Equal(0, turned.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void FloatingEffectFloatsUntilItsContextIsEntered()
    {
        FloatingEffect free = new GameObject("Buoy").AddComponent<FloatingEffect>();
        free.height = 0.5f;
        GameObject held = new GameObject("Crate");
        ContextCollection contexts = held.AddComponent<ContextCollection>();
        FloatingEffect crate = held.AddComponent<FloatingEffect>();
        crate.height = 0.5f;
        crate.allowfloating = true;
        Engine.Frame(0.02f);
        // Each object sits 0.5 from y = 0, up or down, so only the size of the swing is checked.
        Assert.Equal(0.5f, System.Math.Abs(free.transform.position.y));
        Assert.Equal(0.5f, System.Math.Abs(crate.transform.position.y));
        // While the autofloating context is entered the crate holds still. After Leave, the next
        // frame moves it by the height again.
        contexts.Enter("autofloating");
        float y = crate.transform.position.y;
        Engine.Frame(0.02f);
        Assert.Equal(y, crate.transform.position.y);
        contexts.Leave("autofloating");
        Engine.Frame(0.02f);
        Assert.Equal(0.5f, System.Math.Abs(crate.transform.position.y - y));
    }

    [Fact]
    public void SetupScaleMovesItsObjectToLayer9()
    {
        Assert.Equal(9, new GameObject("Logo").AddComponent<SetupScale>().gameObject.layer);
    }

    [Fact]
    public void SkidmarksBuildsFourVerticesAMarkThenZeroesThem()
    {
        GameObject marks = new GameObject("Skidmarks");
        // The object is deactivated first so that Awake, which builds the mesh, waits until
        // maxMarks = 3 has been set.
        marks.SetActive(false);
        Skidmarks skidmarks = marks.AddComponent<Skidmarks>();
        skidmarks.maxMarks = 3;
        marks.SetActive(true);
        Mesh mesh = marks.GetComponent<MeshFilter>().mesh;
        // Four vertices per mark give 3 * 4 = 12, and the last mark uses vertices 8 to 11.
        Assert.Equal(12, mesh.vertices.Length);
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1) }, mesh.uv.Skip(8));
        Assert.All(mesh.triangles, index => Assert.InRange(index, 0, 11));
        Assert.Equal(new[] { 8, 10, 9 }, mesh.triangles.Skip(48).Take(3));
        mesh.uv[0] = new Vector2(1, 1);
        // A frame resets every uv to (0, 0), including the one written above, and keeps the count
        // at 12.
        Engine.Frame(0.02f);
        Assert.Equal(12, mesh.uv.Length);
        Assert.All(mesh.uv, uv => Assert.Equal(new Vector2(0, 0), uv));
    }

    [Fact]
    public void SimplecarmotionFreezesTheTiresAndGrowsTheStatsLabelUntilDone()
    {
        GameObject stats = new GameObject("Stats");
        Animation animation = stats.AddComponent<Animation>();
        animation.AddClip(new AnimationClip(), "tires");
        simplecarmotion label = stats.AddComponent<simplecarmotion>();
        label.stop = 1;
        Engine.Frame(0.02f);
        // With stop at 1, one frame stops the tires clip and draws a single label, which starts
        // with Boat before bikeselected is set.
        Assert.Equal(0, animation["tires"].speed);
        Assert.StartsWith("Boat", GUI.drawn.Single().text);
        // Three direct OnGUI calls give a height of 1 + 3 * 720 / 4 = 541, a step of 180 each.
        // stop then reads 2, and the next frame draws nothing.
        label.OnGUI();
        label.OnGUI();
        label.OnGUI();
        Assert.Equal(1 + 3 * 720 / 4, GUI.drawn.Last().rect.height);
        Assert.Equal(2, label.stop);
        Engine.Frame(0.02f);
        Assert.Empty(GUI.drawn);

        label.stop = 1;
        label.bikeselected = 1;
        Engine.Frame(0.02f);
        Assert.StartsWith("Car", GUI.drawn.Single().text);
    }
}
