// Stand-in for Unity's engine: Object, GameObject, Component, Behaviour and Transform
// (scene objects, their hierarchy and Instantiate). No drawing; EngineLoop runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        internal bool m_Dying;
        string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // 파괴된 오브젝트는 null 과 같다
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// The object compares equal to null as soon as this returns, whereas Unity puts the real
        /// destruction off until after the current frame's Update loop.
        /// </summary>
        public static void Destroy(Object obj) { EngineLoop.Destroy(obj); }

        public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, false); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Clone(original, parent, true); }

        #region Instantiate
        static T Clone<T>(T original, Transform parent, bool hasParent) where T : Object
        {
            GameObject src = original as GameObject;
            if (src == null && original is Component)
                src = ((Component)(Object)original).gameObject;
            if (src == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                return (T)copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            // With no parent given, the clone goes under the original's parent, unlike Unity,
            // which leaves such a clone at the scene root.
            root.transform.Reparent(hasParent ? parent : src.transform.parent);
            EngineLoop.RefreshTree(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform)
                    continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour)
                    ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject kid = CloneTree(child.gameObject, map);
                kid.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(kid.transform);
            }
            return go;
        }

        // MonoBehaviour 아래의 모든 인스턴스 필드를 복사한다 (계층 안 참조는 복제본으로)
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Every instance field is copied, private and non-serialized ones included, while
            // Unity's Instantiate carries over only serialized fields.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null)
                return null;
            object mapped;
            if (map.TryGetValue(value, out mapped))
                return mapped;
            if (value is EventDelegate)
                return new EventDelegate((EventDelegate.Callback)Remap(((EventDelegate)value).m_Callback, map));
            if (value is Delegate)
            {
                Delegate result = null;
                foreach (Delegate d in ((Delegate)value).GetInvocationList())
                {
                    object target;
                    if (d.Target != null && map.TryGetValue(d.Target, out target))
                        result = Delegate.Combine(result, Delegate.CreateDelegate(d.GetType(), target, d.Method));
                    else
                        result = Delegate.Combine(result, d);
                }
                return result;
            }
            Type type = value.GetType();
            if (type.IsArray && ((Array)value).Rank == 1)
            {
                Array src = (Array)value;
                Array arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                    arr.SetValue(Remap(src.GetValue(i), map), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)value)
                    list.Add(Remap(e, map));
                return list;
            }
            return value;
        }
        #endregion
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        Transform m_Transform;

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            Attach(m_Transform);
            EngineLoop.s_Objects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf)
                    return false;
                Transform p = m_Transform.m_Parent;
                return ReferenceEquals(p, null) || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            EngineLoop.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            Attach(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
                EngineLoop.Refresh(mb);
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour)
                EngineLoop.s_Behaviours.Add((MonoBehaviour)c);
        }

        public T GetComponent<T>()
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                    return (T)(object)m_Components[i];
            }
            return default(T);
        }

        // NGUI 가 터치된 콜라이더에 보내듯이 이름으로 메시지를 보낸다
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy)
                return;
            bool found = false;
            foreach (Component c in m_Components.ToArray())
            {
                MethodInfo m = c is MonoBehaviour ? EngineLoop.FindMethod(c.GetType(), methodName) : null;
                if (m == null || c.m_Destroyed)
                    continue;
                found = true;
                EngineLoop.Call(c, m);
            }
            if (!found)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        /// <summary>
        /// The name is compared whole, so a name with '/' finds only an object that has that exact
        /// name; Unity walks such a name as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.s_Objects)
            {
                if (!go.m_Destroyed && go.name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }

        /// <summary>
        /// Only the getter is overridden, so setting name on a component stores it in the base
        /// field, which this getter never reads; in Unity, setting a component's name renames its
        /// GameObject.
        /// </summary>
        public override string name
        {
            get { return m_GameObject.name; }
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (this is MonoBehaviour)
                    EngineLoop.Refresh((MonoBehaviour)this);
            }
        }
    }

    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        public Vector3 position
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        // 부모만 바꾸고 로컬 값은 그대로 둔다
        public Transform parent
        {
            get { return m_Parent; }
            // Unity's parent setter keeps the world position, rotation and scale and changes the
            // local values; here, moving under a parent that is offset, rotated or scaled shifts
            // the object in world space.
            set
            {
                Reparent(value);
                EngineLoop.RefreshTree(gameObject);
            }
        }

        internal void Reparent(Transform p)
        {
            if (!ReferenceEquals(m_Parent, null))
                m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (!ReferenceEquals(p, null))
                p.m_Children.Add(this);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(lossyScale, p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }
}
