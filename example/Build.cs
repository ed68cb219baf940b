using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Small helpers the scene builders use to lay out objects as the engine's scene files would.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    public static void Hide(params GameObject[] objects)
    {
        foreach (GameObject go in objects) go.SetActive(false);
    }

    /// <summary>A trigger zone: a box collider with its tag.</summary>
    public static GameObject Zone(string name, string tag, float x, float z, GameObject parent = null)
    {
        GameObject zone = Obj(name, parent, x, 2, z, tag);
        Add<BoxCollider>(zone).isTrigger = true;
        zone.GetComponent<BoxCollider>().size = new Vector3(10, 4, 1);
        return zone;
    }

    /// <summary>The ground that rays and wheels find: a flat box whose top is at height 0.</summary>
    public static GameObject Ground()
    {
        GameObject ground = Obj("Ground", null, 0, -0.5f, 0);
        Add<BoxCollider>(ground).size = new Vector3(4000, 1, 4000);
        return ground;
    }

    /// <summary>The canvas with the objects that the scripts find by path.</summary>
    public static GameObject Canvas()
    {
        GameObject canvas = Obj("Canvas");
        Add<UnityEngine.UI.Text>(Obj("WaitingFor", canvas));
        Add<UnityEngine.UI.Text>(Obj("StageName", canvas));
        return canvas;
    }

    /// <summary>A truck body with its rigidbody, collider, engine sound and four wheels on the ground.</summary>
    public static GameObject Truck(string name, string tag, float x, float z)
    {
        GameObject truck = Obj(name, null, x, 1, z, tag);
        Add<Rigidbody>(truck).mass = 1500;
        Add<BoxCollider>(truck).size = new Vector3(2.08f, 1.54f, 5.21f);
        Add<AudioSource>(truck);
        string[] wheels = { "frontLeftWheel", "frontRightWheel", "rearLeftWheel", "rearRightWheel" };
        for (int i = 0; i < 4; i++)
        {
            GameObject wheel = Obj(wheels[i], truck, x + (i % 2 == 0 ? -1 : 1), 0.5f, z + (i < 2 ? 1.5f : -1.5f));
            Add<WheelCollider>(wheel);
            Add<ParticleSystem>(wheel);
        }
        return truck;
    }

    public static WheelCollider Wheel(GameObject truck, string name)
    {
        return truck.transform.Find(name).GetComponent<WheelCollider>();
    }

    /// <summary>
    /// Fills each reference field that the scene leaves empty with a new child object named after
    /// the field, carrying the field's component.
    /// </summary>
    public static T Fill<T>(T component) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            Type t = f.FieldType;
            if (!(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || f.GetValue(component) as UnityEngine.Object != null) continue;
            GameObject child = Obj(f.Name, component.gameObject);
            object value = t == typeof(GameObject) ? child : t == typeof(Transform) ? (object)child.transform : child.AddComponent(t);
            f.SetValue(component, value);
        }
        return component;
    }
}
