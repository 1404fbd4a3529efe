// 替身：代替 Unity 的 UnityEngine.UI 与 UnityEngine.Events。不是引擎本身：不画界面，只保存状态、转发事件。
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        private readonly List<KeyValuePair<Object, string>> persistent = new List<KeyValuePair<Object, string>>();

        /// <summary>
        /// 替身专用：场景或预制体里保存的监听（目标脚本和方法名）
        /// </summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            persistent.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        internal UnityEventBase CopyFor(Func<object, object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (KeyValuePair<Object, string> call in persistent)
            {
                copy.persistent.Add(new KeyValuePair<Object, string>((Object)map(call.Key), call.Value));
            }
            return copy;
        }

        protected void InvokePersistent(object arg)
        {
            foreach (KeyValuePair<Object, string> call in persistent.ToList())
            {
                Engine.CallMethod(call.Key, call.Value, arg);
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction call in calls.ToList())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> call in calls.ToList())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        [SerializeField] private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }

    public class Image : Behaviour
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }

    public class Button : Behaviour
    {
        [SerializeField] private bool m_Interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class ToggleGroup : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get { return m_Group; }
            // Assigning a group only stores it, unlike Unity, whose setter also registers the
            // toggle with the group and, if the toggle is on, switches the group's other toggles
            // off.
            set { m_Group = value; }
        }

        /// <summary>
        /// 新值先关掉同组其它的开关，再触发 onValueChanged；值不变则什么都不触发
        /// </summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group != null)
                {
                    foreach (Toggle other in Engine.All<Toggle>().Where(t => t != this && t.m_Group == m_Group).ToList())
                    {
                        other.isOn = false;
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }
}
