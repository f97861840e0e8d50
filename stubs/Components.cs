// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the
// scripts use. Nothing is rendered and no physics world runs: these hold their data, and do the
// little that the scripts read back.
using System.Collections.Generic;
using static System.MathF;

namespace UnityEngine
{
    // Camera space looks down -z; the viewport runs 0..1 from the lower left, and its z is the
    // distance from the camera.
    public class Camera : Component
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        Matrix4x4? customProjection;

        public float aspect => (float)Screen.width / Screen.height;

        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Vector3 r = transform.right, u = transform.up, b = -transform.forward, p = transform.position;
                return new Matrix4x4(new System.Numerics.Matrix4x4(
                    r.x, r.y, r.z, -Vector3.Dot(r, p),
                    u.x, u.y, u.z, -Vector3.Dot(u, p),
                    b.x, b.y, b.z, -Vector3.Dot(b, p),
                    0, 0, 0, 1));
            }
        }

        public Matrix4x4 projectionMatrix
        {
            get => customProjection ?? Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            set => customProjection = value;
        }

        public void ResetProjectionMatrix() => customProjection = null;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = worldToCameraMatrix.MultiplyPoint(position);
            Vector4 clip = projectionMatrix * new Vector4(eye.x, eye.y, eye.z, 1);
            return new Vector3((clip.x / clip.w + 1) / 2, (clip.y / clip.w + 1) / 2, -eye.z);
        }
    }

    public class Collider : Component
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    // bounds is the world box around the turned and scaled collider.
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 half = Vector3.Scale(size, transform.lossyScale) / 2;
                Vector3 r = transform.right * half.x, u = transform.up * half.y, f = transform.forward * half.z;
                Vector3 extents = new Vector3(Abs(r.x) + Abs(u.x) + Abs(f.x), Abs(r.y) + Abs(u.y) + Abs(f.y), Abs(r.z) + Abs(u.z) + Abs(f.z));
                return new Bounds(transform.TransformPoint(center), extents * 2);
            }
        }
    }

    // Move moves the transform with no collisions; the host says whether it stands on ground.
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
        }
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue;
    }

    public class WheelCollider : Collider
    {
        public WheelFrictionCurve forwardFriction;
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
    }

    // Forces and torques act for one physics step on velocity and angular velocity, with a unit
    // mass and inertia; nothing integrates them into motion.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;

        public Quaternion rotation => transform.rotation;

        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            velocity += force * Time.fixedDeltaTime;
            AddTorque(Vector3.Cross(position - transform.position, force));
        }

        public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.fixedDeltaTime;
    }

    public class Mesh
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Bounds bounds;

        public void RecalculateBounds()
        {
            Vector3 min = vertices.Length > 0 ? vertices[0] : Vector3.zero, max = min;
            foreach (Vector3 vertex in vertices)
            {
                min = new Vector3(Min(min.x, vertex.x), Min(min.y, vertex.y), Min(min.z, vertex.z));
                max = new Vector3(Max(max.x, vertex.x), Max(max.y, vertex.y), Max(max.z, vertex.z));
            }
            bounds = new Bounds((min + max) / 2, max - min);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    // Blank: the textures are placeholders with names.
    public class Texture2D
    {
        public string name;

        public Texture2D(int width, int height) { }
    }

    public class Sprite
    {
        public string name;
        public Texture2D texture;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AnimationClip
    {
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    // The states by the names their clips were added under.
    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
    }

    public class ParticleEmitter : Component
    {
        public Vector3 localVelocity;
    }

    public class GUITexture : Component
    {
    }

    public class AudioSource : Component
    {
    }

    public class Collision
    {
    }
}
