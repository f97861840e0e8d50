// The engine host's part, in Unity's place: builds one level in code, as a scene would hold it,
// and runs its frames through the stand-in's loop, playing the touch device and the mouse.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Every object in the level is made here. The tag falls back to "Untagged", so only the truck
    /// ("Player"), the item ("Item") and the car ("Vehicle") get a tag of their own.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        return gameObject;
    }

    /// <summary>
    /// The texture carries the sprite's name too, so any texture read back later, such as the pause
    /// style's background printed in each report, shows which icon it came from.
    /// </summary>
    static Sprite Icon(string name) => new Sprite { name = name, texture = new Texture2D(1, 1) { name = name } };

    static void Main()
    {
        // Set first, because the pause click's x is worked out from Screen.width: 1920 - 148 + 64
        // gives 1836.
        Screen.width = 1920;
        Screen.height = 1080;

        // The game component's fields are filled in here, before the first Engine.Frame calls its
        // Start.
        game round = Make("Screendetails", Vector3.zero).AddComponent<game>();
        round.originalWid = 1280;
        round.originalHeig = 720;
        round.skin = new GUISkin();
        round.pausebutton = new GUIStyle();
        round.playagainbutton = new GUIStyle();
        round.homebutton = new GUIStyle();
        round.moregamesbutton = new GUIStyle();
        round.timestyle = new GUIStyle();
        Make("Playbutton", Vector3.zero).AddComponent<SpriteRenderer>().sprite = Icon("play");
        Make("Pausebutton", Vector3.zero).AddComponent<SpriteRenderer>().sprite = Icon("pause");
        // The truck is the target or player for the zoom camera, the shadow, the chaser, the stats
        // label and the traffic; it is the only object given a Rigidbody here.
        GameObject truck = Make("Truck_3", new Vector3(0, 0.5f, 0), "Player");
        truck.AddComponent<Rigidbody>();
        // Unturned and unscaled, the cargo box spans x -1.5 to 1.5, y -0.5 to 2.5 and z -8 to 0.
        // The item's box spans x -1 to 1, y 0 to 2 and z -8 to -2, so the item starts wholly
        // inside the cargo box.
        Make("TriggerCargoBounds", new Vector3(0, 1, -4)).AddComponent<BoxCollider>().size = new Vector3(3, 3, 8);
        Make("Item", new Vector3(0, 1, -5), "Item").AddComponent<BoxCollider>().size = new Vector3(2, 2, 6);
        Make("SpawnedObject", Vector3.zero);
        Make("Car_1", new Vector3(10, 0, 0), "Vehicle");

        // Only Water1 starts active. The report prints the index of the first active one, so it
        // shows 0 until another is switched on, and -1 if none is.
        GameObject[] waters = { Make("Water1", Vector3.zero), Make("Water2", Vector3.zero), Make("Water3", Vector3.zero) };
        waters[1].SetActive(false);
        waters[2].SetActive(false);
        Make("Waters", Vector3.zero).AddComponent<ChangeWater>().waters = waters;
        GameObject sea = Make("Sea", new Vector3(0, 0, 20));
        sea.AddComponent<MeshRenderer>();
        WaterMovement wave = sea.AddComponent<WaterMovement>();
        wave.speed = 1;
        wave.waveScale = 4;
        FloatingEffect buoy = Make("Buoy", new Vector3(5, 0, 10)).AddComponent<FloatingEffect>();
        buoy.height = 0.01f;

        GameObject view = Make("Main Camera", new Vector3(0, 5, -15));
        view.AddComponent<Camera>();
        // Euler(180, 0, 0) turns the surface's up from (0, 1, 0) to (0, -1, 0).
        GameObject surface = Make("WaterSurface", Vector3.zero);
        surface.transform.rotation = Quaternion.Euler(180, 0, 0);
        view.AddComponent<ObliqueNear>().plane = surface.transform;
        ZoomCamera zoom = view.AddComponent<ZoomCamera>();
        zoom.origin = truck.transform;
        zoom.zoom = 12;
        zoom.seekTime = 0.5f;
        zoom.smoothZoomIn = true;
        FollowTransform follower = Make("Shadow", Vector3.zero).AddComponent<FollowTransform>();
        follower.targetTransform = truck.transform;
        follower.faceForward = true;
        SmoothFollow2D chaser = Make("Chaser", new Vector3(-5, 5, -10)).AddComponent<SmoothFollow2D>();
        chaser.target = truck.transform;
        chaser.smoothTime = 0.3f;
        RotationConstraint mirror = Make("Mirror", Vector3.zero).AddComponent<RotationConstraint>();
        mirror.axis = ConstraintAxis.Y;
        mirror.min = -45;
        mirror.max = 45;

        // Each stick feeds two controls. moveStick drives the walker's movement and the hero's
        // move pad; rotateStick drives the walker's turning and the hero's jump pad. One input
        // therefore reaches both characters.
        Joystick moveStick = Make("LeftJoystick", Vector3.zero).AddComponent<Joystick>();
        Joystick rotateStick = Make("RightJoystick", Vector3.zero).AddComponent<Joystick>();
        GameObject walker = Make("Walker", new Vector3(0, 0, 5));
        // The host sets isGrounded; CharacterController.Move never changes it, and this loop never
        // clears it.
        walker.AddComponent<CharacterController>().isGrounded = true;
        PlayerRelativeControl control = walker.AddComponent<PlayerRelativeControl>();
        control.moveJoystick = moveStick;
        control.rotateJoystick = rotateStick;
        control.cameraPivot = Make("CameraPivot", Vector3.zero).transform;
        control.forwardSpeed = 4;
        control.backwardSpeed = 1;
        control.sidestepSpeed = 1;
        control.jumpSpeed = 8;
        control.inAirMultiplier = 0.25f;
        GameObject stage = Make("SideScroller", new Vector3(0, 0, 30));
        stage.AddComponent<ParticleEmitter>();
        GameObject hero = Make("Hero", new Vector3(0, 0, 30));
        // Engine.Awake walks into a transform's children, so the hero is reached through the stage
        // as well as on its own.
        hero.transform.parent = stage.transform;
        hero.AddComponent<CharacterController>().isGrounded = true;
        SidescrollControl scroller = hero.AddComponent<SidescrollControl>();
        scroller.moveTouchPad = moveStick;
        scroller.jumpTouchPad = rotateStick;
        scroller.forwardSpeed = 4;
        scroller.backwardSpeed = 4;
        scroller.jumpSpeed = 16;
        scroller.inAirMultiplier = 0.25f;

        GameObject ball = Make("Ball", new Vector3(3, 0.5f, 0));
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<RollABall>().speed = 10;
        GameObject marks = Make("Skidmarks", Vector3.zero);
        // Engine.Awake does nothing for an inactive object. The Skidmarks component is therefore
        // added and given its settings while its object is inactive, and all four values are in
        // place before the object is switched on.
        marks.SetActive(false);
        Skidmarks skidmarks = marks.AddComponent<Skidmarks>();
        skidmarks.maxMarks = 256;
        skidmarks.markWidth = 0.275f;
        skidmarks.groundOffset = 0.02f;
        skidmarks.minDistance = 0.1f;
        marks.SetActive(true);
        GameObject wheel = Make("Wheel", new Vector3(1, 0.4f, 1));
        // A forward friction curve: grip peaks at 1 at slip 0.4 and falls to 0.5 from slip 0.8.
        wheel.AddComponent<WheelCollider>().forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1, asymptoteSlip = 0.8f, asymptoteValue = 0.5f };
        Wheelie wheelie = wheel.AddComponent<Wheelie>();
        wheelie.skidCaller = marks;
        wheelie.startSlipValue = 1;
        GameObject stats = Make("Stats", Vector3.zero);
        // Animation's indexer gives a state only for a name a clip was added under, here "tires";
        // any other name gives null.
        stats.AddComponent<Animation>().AddClip(new AnimationClip(), "tires");
        simplecarmotion label = stats.AddComponent<simplecarmotion>();
        label.stop = 1;
        label.bikeselected = 1;
        label.player = truck;
        Make("Logo", Vector3.zero).AddComponent<SetupScale>();
        Make("Controls", Vector3.zero).AddComponent<Car>();
        Make("Traffic", Vector3.zero).AddComponent<TrafficController>().player = truck;

        (int frame, string name, Vector2 point)[] clicks =
        {
            (100, "pause", new Vector2(Screen.width - 148 + 64, 528 + 64)),
            (125, "Play Again", new Vector2(1030 + 64, 500 + 64)),
            (150, "next level", new Vector2(1030 + 64, 550 + 100)),
        };
        // 250 frames of 0.02 s make 5 s of real time. They make 5 s of Time.time too, but only
        // while timeScale stays 1.
        for (int frame = 1; frame <= 250; frame++)
        {
            string clicked = null;
            if (frame == 25)
            {
                // Half right and fully forward, on axes that run -1 to 1. Nothing here moves the
                // stick back, so it stays there for the rest of the run.
                moveStick.position = new Vector2(0.5f, 1);
            }
            if (frame == 50)
            {
                // Two taps, raised once, on the stick shared by the walker's turning and the
                // hero's jump pad.
                rotateStick.tapCount = 2;
            }
            // GUI.click holds for one frame only, since Engine.Frame clears it after OnGUI. The
            // first Button whose rect contains the click uses it up. Points are in pixels from the
            // top left; the Play Again click, for example, lands at (1094, 564).
            foreach (var click in clicks.Where(click => click.frame == frame))
            {
                GUI.click = click.point;
                clicked = click.name;
            }
            if (frame == 200)
            {
                // The driving scripts set these once truck and trailer stand in their bays.
                round.carParked = round.trailerParked = true;
                clicked = "parked";
            }
            // Engine.Frame scales the 0.02 s by timeScale. At a timeScale of 0, Time.time stands
            // still and FixedUpdate is skipped, but realtimeSinceStartup still gains 0.02 s.
            Engine.Frame(0.02f);
            // Reports fall on frames 50, 100, 125, 150, 200 and 250: every 50th frame, plus the
            // click frames and the parking frame.
            if (frame % 50 == 0 || clicked != null)
            {
                Console.WriteLine($"frame {frame}, {clicked ?? "time"} {Time.time:F2} s, paused {round.ispaused}, pause icon {round.pausebutton.normal.background?.name}");
                // GUI.drawn is cleared just before OnGUI, so this lists only what the frame just
                // run drew. Newlines are joined with " | " to keep each entry on one line.
                GUI.drawn.ForEach(drawn => Console.WriteLine($"  GUI {drawn.rect} \"{drawn.text.Replace("\n", " | ")}\""));
                Console.WriteLine($"  walker {walker.transform.position} hero {hero.transform.position} buoy {buoy.transform.position} camera {view.transform.position} roll {view.transform.eulerAngles.z:F1} chaser {chaser.transform.position}");
                // Material.GetFloat gives 0 for a property never set, so a wave of 0.0 can also
                // mean nothing wrote _WaveOffset.
                Console.WriteLine($"  water {waters.ToList().FindIndex(water => water.activeSelf)}, wave {sea.GetComponent<Renderer>().material.GetFloat("_WaveOffset"):F1}, ball spin {ball.GetComponent<Rigidbody>().angularVelocity}");
            }
        }
    }
}
