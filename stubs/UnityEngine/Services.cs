// 替身：代替 Unity 引擎的数值类型、资源、存储、输入、声音、画线与 Android 桥。
// 不是引擎本身：没有画面和声音；标了“替身专用”的成员 Unity 里没有，由 Player 和测试调用。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity
        {
            get { return new Quaternion { w = 1 }; }
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// [min, max) 中的整数；max 不大于 min 时得 min
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Null until SetPersistentDataPath is called, unlike Unity, which fills it with a platform
        /// folder at startup.
        /// </summary>
        public static string persistentDataPath { get; private set; }

        /// <summary>
        /// 替身专用：Application.Quit 已被调用
        /// </summary>
        public static bool quitRequested { get; set; }

        /// <summary>
        /// 替身专用：设定持久化数据目录
        /// </summary>
        public static void SetPersistentDataPath(string path)
        {
            persistentDataPath = path;
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// 存在持久化目录的 PlayerPrefs.json 里，下次启动仍在
    /// </summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        private static void Set(string key, string value)
        {
            // Each set rewrites the file at once, with no Save step; values are stored as strings,
            // so GetInt also reads a number stored by SetString, unlike Unity, which keeps types
            // apart.
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static string ToJson(object obj)
        {
            // Public fields and properties are written but private [SerializeField] fields are
            // not, unlike Unity's JsonUtility.
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// 替身专用：登记一个预制体
        /// </summary>
        public static void Register(string path, GameObject prefab)
        {
            prefabs[path] = prefab;
        }

        /// <summary>
        /// 预制体按登记返回；图片和声音没有美术资源，给一个以路径命名的空占位
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return prefabs.TryGetValue(path, out GameObject prefab) ? (T)(Object)prefab : null;
            }
            // A missing sprite or sound still yields a new placeholder, never null, unlike Unity,
            // which returns null when no asset is at the path.
            T placeholder = (T)Activator.CreateInstance(typeof(T), true);
            placeholder.name = path.Substring(path.LastIndexOf('/') + 1);
            return placeholder;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// 不出声：播放时在标准输出写一行 audio: 声音名
    /// </summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public void Play()
        {
            Console.Out.WriteLine("audio: " + (m_Clip == null ? string.Empty : m_Clip.name));
        }
    }

    /// <summary>
    /// 不画线：只记下点
    /// </summary>
    public class LineRenderer : Component
    {
        [SerializeField] private List<Vector3> m_Positions = new List<Vector3>();

        public float startWidth { get; set; }

        public int positionCount
        {
            get { return m_Positions.Count; }
            set
            {
                while (m_Positions.Count < value)
                {
                    m_Positions.Add(new Vector3());
                }
                m_Positions.RemoveRange(value, m_Positions.Count - value);
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // The first active camera is taken, unlike Unity, which looks for a camera tagged
                // MainCamera.
                foreach (Camera camera in Engine.All<Camera>())
                {
                    if (camera.gameObject.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 没有画面：屏幕坐标原样当作世界坐标
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Input
    {
        private static bool held;
        private static bool heldLastFrame;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// 替身专用：鼠标左键是否按着，在哪里
        /// </summary>
        public static void SetMouse(bool pressed, Vector3 position)
        {
            held = pressed;
            mousePosition = position;
        }

        internal static void EndFrame()
        {
            heldLastFrame = held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !heldLastFrame;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }
    }

    /// <summary>
    /// Android 一侧是设备和它的支付，不重建：每次调用在标准输出写一行 android: 方法 参数
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Console.Out.WriteLine(("android: " + methodName + " " + string.Join(" ", args)).TrimEnd());
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            // The class name and field name are ignored and a fresh object is returned, unlike
            // Unity, which reads the Java static field.
            return new T();
        }
    }
}
