// Stand-in for the Unity engine: objects, components, their lifecycle, Instantiate, coroutines, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public string name;

    public static implicit operator bool(Object obj)
    {
        return obj != null;
    }

    public static bool operator ==(Object a, Object b)
    {
        bool aNull = (object)a == null || a.destroyed;
        bool bNull = (object)b == null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }

    internal virtual void Remove()
    {
        destroyed = true;
    }

    public static void Destroy(Object obj)
    {
        Host.pendingDestroy.Add(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        obj.Remove();
    }

    public static void DontDestroyOnLoad(Object target)
    {
        TransformOf(target).gameObject.kept = true;
    }

    static Transform TransformOf(Object obj)
    {
        GameObject go = obj as GameObject;
        return (object)go != null ? go.transform : ((Component)obj).transform;
    }

    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        T copy = Copy(original);
        TransformOf(copy).SetParent(parent, false);
        return copy;
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
    {
        T copy = Instantiate(original, parent);
        TransformOf(copy).position = position;
        TransformOf(copy).localRotation = rotation;
        return copy;
    }

    static T Copy<T>(T original) where T : Object
    {
        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
        TransformOf(original).gameObject.Duplicate(map);
        foreach (KeyValuePair<Object, Object> pair in map)
        {
            if (pair.Key is Component)
            {
                CopyFields(pair.Key, pair.Value, map, typeof(Object));
            }
        }
        return (T)map[original];
    }

    static void CopyFields(object from, object to, Dictionary<Object, Object> map, Type stop)
    {
        for (Type type = from.GetType(); type != stop; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsDefined(typeof(NonSerializedAttribute)))
                {
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
            }
        }
    }

    static object CopyValue(object value, Dictionary<Object, Object> map)
    {
        Object obj = value as Object;
        Delegate call = value as Delegate;
        Array array = value as Array;
        if ((object)obj != null)
        {
            return map.ContainsKey(obj) ? map[obj] : obj;
        }
        if (call != null)
        {
            Object target = call.Target as Object;
            return (object)target != null && map.ContainsKey(target) ? Delegate.CreateDelegate(call.GetType(), map[target], call.Method) : call;
        }
        if (array != null)
        {
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
            {
                copy.SetValue(CopyValue(array.GetValue(i), map), i);
            }
            return copy;
        }
        if (value != null && value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().Assembly != typeof(object).Assembly)
        {
            object copy = Activator.CreateInstance(value.GetType());
            CopyFields(value, copy, map, typeof(object));
            return copy;
        }
        return value;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;
    internal bool prefab;
    bool active = true;

    public string tag = "Untagged";
    public int layer;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        AddComponent<Transform>();
    }

    public Transform transform
    {
        get { return (Transform)components[0]; }
    }

    public bool activeInHierarchy
    {
        get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    internal bool inScene
    {
        get { return !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.inScene); }
    }

    public void SetActive(bool value)
    {
        active = value;
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)Attach((Component)Activator.CreateInstance(typeof(T)));
    }

    Component Attach(Component component)
    {
        component.go = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return GetComponents<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>()
    {
        return components.OfType<T>().ToArray();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive)
    {
        IEnumerable<T> found = includeInactive || activeInHierarchy ? GetComponents<T>() : new T[0];
        foreach (Transform child in transform)
        {
            found = found.Concat(child.gameObject.GetComponentsInChildren<T>(includeInactive));
        }
        return found.ToArray();
    }

    public static GameObject Find(string name)
    {
        return all.FirstOrDefault(go => go.name == name && go.inScene && go.activeInHierarchy);
    }

    internal GameObject Duplicate(Dictionary<Object, Object> map)
    {
        GameObject copy = new GameObject(name);
        copy.tag = tag;
        copy.layer = layer;
        copy.active = active;
        map[this] = copy;
        map[transform] = copy.transform;
        foreach (Component component in components.Skip(1))
        {
            map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
        }
        foreach (Transform child in transform)
        {
            child.gameObject.Duplicate(map).transform.SetParent(copy.transform, false);
        }
        return copy;
    }

    internal override void Remove()
    {
        if (destroyed)
        {
            return;
        }
        destroyed = true;
        foreach (Transform child in transform)
        {
            child.gameObject.Remove();
        }
        foreach (Component component in components)
        {
            component.destroyed = true;
        }
        transform.SetParent(null, false);
        all.Remove(this);
    }
}

public class Component : Object
{
    [NonSerialized] internal GameObject go;

    public GameObject gameObject
    {
        get { return go; }
    }

    public Transform transform
    {
        get { return go.transform; }
    }

    public bool CompareTag(string tag)
    {
        return go.tag == tag;
    }

    public T GetComponent<T>()
    {
        return go.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return go.GetComponentsInChildren<T>(false).FirstOrDefault();
    }

    public T GetComponentInParent<T>()
    {
        T found = GetComponent<T>();
        return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
    }

    internal virtual string Show()
    {
        return null;
    }

    internal override void Remove()
    {
        destroyed = true;
        go.components.Remove(this);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    [NonSerialized] internal bool awoken;
    [NonSerialized] internal bool started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine(this, routine);
        Host.coroutines.Add(coroutine);
        coroutine.Resume();
        return coroutine;
    }

    public void StopAllCoroutines()
    {
        Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public void Invoke(string methodName, float time)
    {
        StartCoroutine(Invoking(methodName, time));
    }

    IEnumerator Invoking(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Host.Send(this, methodName);
    }
}

public class Coroutine
{
    internal MonoBehaviour owner;
    IEnumerator routine;
    float resumeAt;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        this.routine = routine;
    }

    internal bool due
    {
        get { return Time.time >= resumeAt - 0.0001f; }
    }

    internal void Resume()
    {
        if (!(bool)Host.Call(() => routine.MoveNext()))
        {
            Host.coroutines.Remove(this);
            return;
        }
        WaitForSeconds wait = routine.Current as WaitForSeconds;
        resumeAt = Time.time + Math.Max(wait == null ? 0f : wait.seconds, Time.deltaTime);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

public class Transform : Component, IEnumerable
{
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;
    public Vector3 localEulerAngles;
    [NonSerialized] Transform parentTransform;
    [NonSerialized] List<Transform> children = new List<Transform>();

    public Transform parent
    {
        get { return parentTransform; }
    }

    public Quaternion localRotation
    {
        set { localEulerAngles = Vector3.zero; }
    }

    public Vector3 lossyScale
    {
        get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
    }

    public Vector3 position
    {
        get
        {
            if (parentTransform == null)
            {
                return localPosition;
            }
            return parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
        }
        set
        {
            if (parentTransform == null)
            {
                localPosition = value;
                return;
            }
            Vector3 scale = parentTransform.lossyScale;
            Vector3 local = value - parentTransform.position;
            localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }
    }

    public void SetParent(Transform newParent, bool worldPositionStays)
    {
        Vector3 world = position;
        if ((object)parentTransform != null)
        {
            parentTransform.children.Remove(this);
        }
        parentTransform = newParent;
        if ((object)newParent != null)
        {
            newParent.children.Add(this);
        }
        if (worldPositionStays)
        {
            position = world;
        }
    }

    public void Rotate(Vector3 axis, float angle)
    {
        localEulerAngles += axis * angle;
    }

    public IEnumerator GetEnumerator()
    {
        return children.ToList().GetEnumerator();
    }

    internal override string Show()
    {
        return localEulerAngles.z == 0f ? null : "turned " + localEulerAngles.z;
    }
}
