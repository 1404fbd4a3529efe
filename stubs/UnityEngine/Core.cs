// 替身：代替 Unity 引擎的对象模型（Object、GameObject、Component、MonoBehaviour、Transform）。
// 不是引擎本身：只有脚本调用的成员，生命周期由 StandIn 的帧运行器驱动。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// 私有字段也随预制体复制（Instantiate）
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Object has no overloaded == or bool conversion here, so a destroyed object still compares
    /// unequal to null, unlike Unity, where destroyed objects test as null.
    /// </summary>
    public class Object
    {
        private string m_Name;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Instantiate(original as GameObject, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Engine.Instantiate(original as GameObject, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Engine.ScheduleDestroy(obj, t);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_Active = true;
        internal bool destroyed;
        internal bool wasActive;

        /// <summary>
        /// 新建的物体不在场景里，直到替身载入场景或 Instantiate 把它放进去
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject gets a RectTransform as its transform in this stub, where Unity
            // gives a plain Transform unless the object is a UI element.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null ? Engine.roots.Contains(this) : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            if (wasActive && component is MonoBehaviour behaviour)
            {
                Engine.Enable(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// 先找自己，再深度优先找激活的子物体
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned even when the object is inactive, unlike
            // Unity, which returns components only from active GameObjects.
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>
        /// 调用这个物体上每个脚本中同名的方法（公有或私有）
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.CallMethod(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// 场景中第一个同名的激活物体（预制体模板不在场景里）
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.AllObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enabledNow;

        /// <summary>
        /// 经过 time 秒的游戏时间后调用 methodName；物体被销毁则取消
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time });
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Vector3 m_LocalScale = new Vector3(1, 1, 1);
        [SerializeField] private Quaternion m_Rotation = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            // World position is just the local position, ignoring any parent, unlike Unity, which
            // composes it through the parent chain; rotation below behaves the same way.
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Quaternion rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool inScene = Engine.InScene(gameObject);
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
            }
            Engine.roots.Remove(gameObject);
            // worldPositionStays is ignored and the local position is kept as it is, unlike Unity,
            // which adjusts it when the argument is true so that the world position stays the
            // same.
            m_Parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else if (inScene)
            {
                Engine.roots.Add(gameObject);
            }
            Engine.Refresh(gameObject);
        }

        /// <summary>
        /// 按名字找子物体（也找未激活的），或按路径 a/b
        /// </summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.children.FirstOrDefault(child => child.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_SizeDelta;

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }
    }
}
