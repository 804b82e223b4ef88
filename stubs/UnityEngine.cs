// A plain stand-in for the Unity engine: only the members that src/ and play/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new(0f, 0f, 1f);
        public float sqrMagnitude => x * x + y * y + z * z;
        /// <summary>
        /// A zero vector gives NaN here; Unity's Normalize sets a near-zero vector to zero instead.
        /// </summary>
        public void Normalize() => this *= 1f / MathF.Sqrt(sqrMagnitude);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public record struct Color(float r, float g, float b, float a = 1f)
    {
        public static Color green => new(0f, 1f, 0f);
        public static Color red => new(1f, 0f, 0f);
        public static Color black => new(0f, 0f, 0f);
    }

    public enum CameraClearFlags { Skybox, SolidColor }

    public class Object
    {
        /// <summary>
        /// Removes a GameObject at once; Unity destroys at the end of the frame, and here a
        /// component argument does nothing.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        // The scene: every live GameObject.
        public static List<GameObject> scene = new();
        public string name, tag;
        public int layer;
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        const float Degree = MathF.PI / 180f;
        public Vector3 position;
        // In degrees: x is the pitch, positive looking down; y is the yaw, 90 facing +x.
        public Vector3 eulerAngles;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Degree, MathF.Atan2(d.x, d.z) / Degree, 0f);
        }

        public Vector3 TransformDirection(Vector3 v)
        {
            float pitch = eulerAngles.x * Degree, yaw = eulerAngles.y * Degree;
            float z = v.y * MathF.Sin(pitch) + v.z * MathF.Cos(pitch);
            return new(v.x * MathF.Cos(yaw) + z * MathF.Sin(yaw), v.y * MathF.Cos(pitch) - v.z * MathF.Sin(pitch),
                       z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
    }

    public class CharacterController : Component
    {
        public bool isGrounded;

        // The ground is y = 0; a controller is 2 high, its position at its centre.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            // Only the ground plane stops the motion here; Unity's Move also collides with other
            // colliders.
            isGrounded = p.y <= 1f;
            transform.position = isGrounded ? p with { y = 1f } : p;
        }
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new();
    }

    public class ParticleSystemRenderer : Renderer { }

    public class AudioSource : Component
    {
        public bool loop, mute, isPlaying;
        public void Play() => isPlaying = true;
    }

    public static class LayerMask
    {
        static Dictionary<string, int> layers = new() { ["Default"] = 0, ["Targetting"] = 8 };
        public static int GetMask(params string[] names) => names.Sum(n => layers.TryGetValue(n, out int i) ? 1 << i : 0);
    }

    public static class Physics
    {
        // Meets objects with a CharacterController as balls of radius 1; a miss makes distance NaN.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            direction.Normalize();
            return GameObject.scene.Any(g =>
            {
                Vector3 o = g.transform.position - origin;
                float along = o.x * direction.x + o.y * direction.y + o.z * direction.z;
                float distance = along - MathF.Sqrt(1f - o.sqrMagnitude + along * along);
                return (layerMask & 1 << g.layer) != 0 && g.GetComponent<CharacterController>() != null
                    && distance >= 0f && distance <= maxDistance;
            });
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Input
    {
        // Set by the start, by axis or button name.
        public static Dictionary<string, float> axes = new();
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButton(string name) => GetAxis(name) != 0f;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s; in Unity it varies from frame to frame.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for last, for the start to read.
        public static string loaded;
        /// <summary>
        /// Only records the name; the current scene keeps running, while Unity replaces it.
        /// </summary>
        public static void LoadScene(string name) => loaded = name;
    }
}

namespace UnityEngine.XR
{
    public static class InputTracking
    {
        public static bool disablePositionalTracking;
    }
}
