/*
 * Checks the camera and follower components by building objects, running Engine.Frame and
 * comparing positions, angles or matrices with values worked out by hand. xUnit makes a new
 * CameraTests for each test, so the constructor's Engine.Reset gives every test an empty scene,
 * clock and GUI. Make sets a new object's world position, which is also its local one because it
 * has no parent.
 */
using UnityEngine;
using Xunit;

// Cameras and followers, on objects as a scene holds them.
public class CameraTests
{
    public CameraTests()
    {
        Engine.Reset();
    }

    static GameObject Make(string name, Vector3 position)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject;
    }

    [Fact]
    public void ObliqueNearPutsTheNearPlaneOnThePlaneTransformEachFrameAnew()
    {
        GameObject view = Make("Camera", Vector3.zero);
        Camera camera = view.AddComponent<Camera>();
        GameObject plane = Make("Plane", new Vector3(0, 0, 5));
        // Euler(90, 0, 0) turns the plane's up from +y to +z, so the plane faces along the
        // unrotated camera's line of sight at z = 5.
        plane.transform.rotation = Quaternion.Euler(90, 0, 0);
        view.AddComponent<ObliqueNear>().plane = plane.transform;
        Engine.Frame(0.02f);
        Matrix4x4 oblique = camera.projectionMatrix;
        // Takes a world point into view space, then through the oblique projection, then divides z
        // by w. In this range -1 is the near plane and 1 the far plane, and a point outside it is
        // clipped.
        float Depth(Vector3 point)
        {
            Vector3 eye = camera.worldToCameraMatrix.MultiplyPoint(point);
            Vector4 clip = oblique * new Vector4(eye.x, eye.y, eye.z, 1);
            return clip.z / clip.w;
        }
        // A point on the plane but off the axis lands on the near plane. z = 3 lies between camera
        // and plane, so it falls before the near plane, while z = 50 stays inside the range.
        Assert.Equal(-1, Depth(new Vector3(1, 0.5f, 5)), 4);
        Assert.True(Depth(new Vector3(0, 0, 3)) < -1);
        Assert.InRange(Depth(new Vector3(0, 0, 50)), -1, 1);
        // A second frame gives the same matrix, so the oblique clip is not stacked on the previous
        // frame's projection.
        Engine.Frame(0.02f);
        Assert.Equal(oblique, camera.projectionMatrix);
    }

    [Fact]
    public void ZoomCameraKeepsTheZoomDistanceAndRollsTowardOriginsHalfOfTheScreen()
    {
        // Each call makes its own truck and a camera at (0, 0, -10), about 10.2 units from the
        // truck, and asks for a zoom distance of 6 with a 0.5 s seek time.
        Transform Zoomed(float truckX, bool smoothZoomIn)
        {
            GameObject truck = Make("Truck", new Vector3(truckX, 0, 0));
            GameObject view = Make("Camera", new Vector3(0, 0, -10));
            view.AddComponent<Camera>();
            ZoomCamera zoom = view.AddComponent<ZoomCamera>();
            zoom.origin = truck.transform;
            zoom.zoom = 6;
            zoom.smoothZoomIn = smoothZoomIn;
            zoom.seekTime = 0.5f;
            return view.transform;
        }
        Transform right = Zoomed(2, false), left = Zoomed(-2, true);
        Engine.Frame(0.02f);
        // After one 0.02 s frame both cameras already sit 6 from their trucks, with smoothZoomIn
        // and without.
        Assert.Equal(6, (new Vector3(2, 0, 0) - right.position).magnitude, 4);
        Assert.Equal(6, (new Vector3(-2, 0, 0) - left.position).magnitude, 4);
        // Level with the centre: a quarter turn from straight up, clockwise on the right half.
        Assert.Equal(270, right.eulerAngles.z, 3);
        Assert.Equal(90, left.eulerAngles.z, 3);
    }

    [Fact]
    public void FollowTransformTakesThePositionAndOnlyWithFaceForwardTheRotation()
    {
        GameObject target = Make("Truck", new Vector3(1, 2, 3));
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        FollowTransform facing = Make("Facing", Vector3.zero).AddComponent<FollowTransform>();
        facing.targetTransform = target.transform;
        facing.faceForward = true;
        FollowTransform plain = Make("Plain", Vector3.zero).AddComponent<FollowTransform>();
        plain.targetTransform = target.transform;
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(1, 2, 3), facing.transform.position);
        Assert.Equal(new Vector3(1, 2, 3), plain.transform.position);
        // The 90 is read back from a quaternion, so it is checked to three decimals. The plain
        // follower's rotation is never set, so it stays exactly 0.
        Assert.Equal(90, facing.transform.eulerAngles.y, 3);
        Assert.Equal(0, plain.transform.eulerAngles.y);
    }

    [Fact]
    public void SmoothFollow2DEasesXAndYTowardTheTargetAndKeepsZ()
    {
        GameObject target = Make("Truck", new Vector3(10, -10, 5));
        SmoothFollow2D follower = Make("Chaser", new Vector3(0, 0, -10)).AddComponent<SmoothFollow2D>();
        follower.target = target.transform;
        follower.smoothTime = 0.3f;
        Engine.Frame(0.02f);
        // From rest, one 0.02 s step of the damped spring with smoothTime 0.3 covers 0.796 % of the way.
        Assert.Equal(0.0796f, follower.transform.position.x, 4);
        // y mirrors x on the way toward -10, and z keeps -10 rather than easing toward the
        // target's 5.
        Assert.Equal(-0.0796f, follower.transform.position.y, 4);
        Assert.Equal(-10, follower.transform.position.z);
    }

    [Fact]
    public void RotationConstraintKeepsTheConstrainedAxisBetweenMinAndMax()
    {
        GameObject mirror = Make("Mirror", Vector3.zero);
        mirror.transform.localRotation = Quaternion.Euler(10, 90, 20);
        RotationConstraint constraint = mirror.AddComponent<RotationConstraint>();
        constraint.axis = ConstraintAxis.Y;
        constraint.min = -45;
        constraint.max = 45;
        Engine.Frame(0.02f);
        Vector3 angles = mirror.transform.localEulerAngles;
        // localEulerAngles run from 0 to 360, so the allowed -45 to 45 reads as up to 45 or from
        // 315, with 0.001 of slack. y started at 90, outside the range, so the frame had to move
        // it.
        Assert.True(angles.y <= 45.001f || angles.y >= 314.999f, $"y is {angles.y}");
        Assert.Equal(10, angles.x, 3);
        Assert.Equal(20, angles.z, 3);
    }
}
