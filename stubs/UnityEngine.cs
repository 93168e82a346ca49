// A plain stand-in for the Unity engine: the members that src/ calls, and plain state for input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);

    public float this[int i] => i == 0 ? x : i == 1 ? y : z;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
}

public record struct Quaternion(Numerics.Quaternion value)
{
    const float Radians = MathF.PI / 180;

    // Turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) =>
        new(Numerics.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
        new(Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.value * b.value);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Numerics.Vector3 r = Numerics.Vector3.Transform(new(v.x, v.y, v.z), q.value);
        return new Vector3(r.X, r.Y, r.Z);
    }

    public Vector3 eulerAngles
    {
        get
        {
            float x = value.X, y = value.Y, z = value.Z, w = value.W;
            return new Vector3(
                Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
                Degrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
                Degrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
        }
    }

    static float Degrees(float radians) => (radians / Radians + 360) % 360;
}

public class GameObject
{
    List<Component> components = new();
    public Transform transform;

    public GameObject()
    {
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        // Setting position stores the value as localPosition even under a parent, unlike Unity,
        // which converts it into the parent's space.
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        // The rotation setter likewise writes localRotation unchanged, where Unity first removes
        // the parent's rotation.
        set => localRotation = value;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 localEulerAngles
    {
        get => localRotation.eulerAngles;
        set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);
}

public enum KeyCode
{
    E,
    Space,
    LeftShift
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> pressed = new();
    public static HashSet<KeyCode> released = new();
    public static Vector3 mousePosition;

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    /// <summary>
    /// Both axis reads return the stored value unchanged, whereas Unity's GetAxis smooths keyboard
    /// and joystick axes.
    /// </summary>
    public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    public static bool GetKeyUp(KeyCode key) => released.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public enum CursorLockMode
{
    None,
    Locked
}

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

// A box around its object's position; it does not turn.
public class Collider : Component
{
    public Vector3 size;
    public bool isTrigger;

    public Collider()
    {
        Physics.colliders.Add(this);
    }

    internal bool Contains(Vector3 point) => Enumerable.Range(0, 3).All(i => Math.Abs(point[i] - transform.position[i]) <= size[i] / 2);
}

// The floor is the plane y = 0.
public class CharacterController : Collider
{
    public float height = 2;
    public bool isGrounded;
    HashSet<Collider> touching = new();

    /// <summary>
    /// Move stops only at the floor and passes through every other collider, unlike Unity's
    /// CharacterController, which collides with them.
    /// </summary>
    public void Move(Vector3 motion)
    {
        Vector3 position = transform.position + motion;
        isGrounded = position.y <= 0;
        position.y = Math.Max(position.y, 0);
        transform.position = position;
        foreach (Collider trigger in Physics.colliders.Where(c => c.isTrigger))
        {
            bool inside = trigger.Contains(position);
            if (inside ? touching.Add(trigger) : touching.Remove(trigger))
            {
                trigger.gameObject.SendMessage(inside ? "OnTriggerEnter" : "OnTriggerExit", this);
            }
        }
    }
}

public record struct Ray(Vector3 origin, Vector3 direction);

public record struct RaycastHit(Collider collider, float distance);

public static class Physics
{
    public static List<Collider> colliders = new();

    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new(null, maxDistance);
        foreach (Collider box in colliders)
        {
            float enter = float.MinValue, exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float near = (box.transform.position[i] - box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                float far = (box.transform.position[i] + box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            if (enter >= 0 && enter <= exit && enter <= hitInfo.distance)
            {
                hitInfo = new(box, enter);
            }
        }
        return hitInfo.collider != null;
    }
}

public class Camera : Component
{
    /// <summary>
    /// The screen point is ignored and the ray always runs from the camera along its forward
    /// direction, unlike Unity, which casts through the given point.
    /// </summary>
    public Ray ScreenPointToRay(Vector3 pos) => new(transform.position, transform.forward);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}
