// Stand-in for UnityEngine's services: Debug, Application, PlayerPrefs, Resources, JsonUtility, SystemInfo, Screen, Input and the attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogger
    {
        void Log(string tag, object message);
    }

    sealed class StdErrLogger : ILogger
    {
        public void Log(string tag, object message) { Debug.Log(tag + ": " + message); }
    }

    /// <summary>Writes to standard error, so that standard output holds only what the host prints.</summary>
    public static class Debug
    {
        static readonly object sLock = new object();
        public static ILogger unityLogger { get; } = new StdErrLogger();

        static void Write(LogType type, object message)
        {
            var text = message == null ? "Null" : message.ToString();
            lock (sLock) Console.Error.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context argument is ignored here. In Unity it links the console entry to that
        /// object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        static string sData;
        /// <summary>The folder named by GAME_DATA (default ./gamedata).</summary>
        public static string persistentDataPath
        {
            get
            {
                if (sData == null)
                {
                    var env = Environment.GetEnvironmentVariable("GAME_DATA");
                    sData = Path.GetFullPath(string.IsNullOrEmpty(env) ? "gamedata" : env);
                    Directory.CreateDirectory(sData);
                }
                return sData;
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        /// <summary>
        /// Always Android in this stub, whatever machine runs it, where Unity reports the actual
        /// runtime platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Always true here. In Unity it is false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// A fixed string here, where Unity returns the version set in the project's player
        /// settings.
        /// </summary>
        public static string version { get { return "1.0.0"; } }
        /// <summary>Set by Quit; the host ends its loop when it is true.</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>
        /// Only sets the flag and returns. In Unity, Quit shuts down the player and is ignored in
        /// the editor.
        /// </summary>
        public static void Quit() { QuitRequested = true; }
    }

    /// <summary>Kept in GAME_DATA/playerprefs.json.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> sValues;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return sValues;
            }
        }
        /// <summary>
        /// Every Set writes the whole file at once, where Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        /// <summary>
        /// A value stored with SetFloat is converted and returned here, where Unity returns
        /// defaultValue when the stored type differs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && !(v is string) ? Convert.ToInt32(v) : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out var v) && !(v is string) ? Convert.ToSingle(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(sValues ?? new Dictionary<string, object>())); }
    }

    /// <summary>Loads from the Resources folder shipped beside the game; a prefab that is not there is a blank placeholder.</summary>
    public static class Resources
    {
        static string Find(string path)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            var name = Path.GetFileName(path);
            var file = Find(path);
            if (type == typeof(Object) && file != null && Path.GetExtension(file) == ".ogg") type = typeof(AudioClip);
            if (type == typeof(TextAsset) || type == typeof(Object) && file != null)
            {
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            }
            // Sprite, texture, audio and material requests never give null here, even with no file
            // behind them. Unity returns null when nothing is at the path.
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Material)) return new Material((Shader)null) { name = name };
            if (type == typeof(GameObject) || type == typeof(Object)) return Placeholder.Prefab(name);
            if (typeof(Component).IsAssignableFrom(type)) return Placeholder.Prefab(name).GetComponent(type);
            return null;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; }
        /// <summary>
        /// Completes as soon as it is built, so the request is already done when returned, where
        /// Unity finishes it on a later frame.
        /// </summary>
        public ResourceRequest(Object asset) { this.asset = asset; Complete(); }
    }

    /// <summary>Unity's JsonUtility: public and [SerializeField] fields only; a nested object, list or string that the text lacks is never left null.</summary>
    public static class JsonUtility
    {
        sealed class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                    list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(SerializedFields.IsSerialized));
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                if (p.PropertyType == typeof(string)) p.ValueProvider = new NeverNull(p.ValueProvider);
                return p;
            }
        }

        /// <summary>Unity writes a null string as "".</summary>
        sealed class NeverNull : IValueProvider
        {
            readonly IValueProvider mInner;
            public NeverNull(IValueProvider inner) { mInner = inner; }
            public object GetValue(object target) { return mInner.GetValue(target) ?? ""; }
            public void SetValue(object target, object value) { mInner.SetValue(target, value); }
        }

        static readonly JsonSerializerSettings sSettings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Error = (s, e) => { Debug.LogWarning("JsonUtility: " + e.ErrorContext.Error.Message); e.ErrorContext.Handled = true; },
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, sSettings);
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Text that is not JSON at all is refused as Unity refuses it.
            try { Newtonsoft.Json.Linq.JToken.Parse(json); }
            catch (JsonReaderException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            var obj = JsonConvert.DeserializeObject(json, type, sSettings);
            SerializedFields.FillNulls(obj, 0);
            return obj;
        }
    }

    /// <summary>What Unity's serializer does with a component's fields: which it keeps, and how Instantiate copies them.</summary>
    internal static class SerializedFields
    {
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static IEnumerable<FieldInfo> Fields(Type type, Type stop)
        {
            for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool IsDataClass(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && !(t.Namespace ?? "").StartsWith("System");
        }

        internal static void FillNulls(object obj, int depth)
        {
            if (obj == null || depth > 7) return;
            if (obj is System.Collections.IList list)
            {
                foreach (var item in list) FillNulls(item, depth + 1);
                return;
            }
            foreach (var f in Fields(obj.GetType(), null).Where(IsSerialized))
            {
                var t = f.FieldType;
                var v = f.GetValue(obj);
                if (v == null)
                {
                    if (t == typeof(string)) f.SetValue(obj, "");
                    else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
                    else if (IsDataClass(t)) { v = Activator.CreateInstance(t); f.SetValue(obj, v); FillNulls(v, depth + 1); }
                }
                else if (!t.IsValueType && t != typeof(string)) FillNulls(v, depth + 1);
            }
        }

        /// <summary>Instantiate's copy: values, and references into the copied tree pointed at their copies.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // A stand-in component keeps its state in fields of any visibility; a game component in serialized ones.
            bool own = from.GetType().Assembly == typeof(Object).Assembly;
            var stop = typeof(MonoBehaviour).IsAssignableFrom(from.GetType()) ? typeof(MonoBehaviour) : typeof(Behaviour).IsAssignableFrom(from.GetType()) ? typeof(Behaviour) : typeof(Component);
            foreach (var f in Fields(from.GetType(), stop))
            {
                if (f.IsStatic || f.IsLiteral || f.IsInitOnly) continue;
                if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                var t = f.FieldType;
                bool plain = t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
                if (own ? !plain && !IsSerialized(f) : !IsSerialized(f)) continue;
                f.SetValue(to, Remap(f.GetValue(from), map, 0));
            }
        }

        /// <summary>A copy as Unity's serializer makes it: references into the copied tree point at their copies, lists and serializable data are copied.</summary>
        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v == null || v is string || v.GetType().IsValueType || depth > 7) return v;
            if (v is Array arr)
            {
                var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (v is System.Collections.IList list && v.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(Remap(item, map, depth + 1));
                return copy;
            }
            if (v.GetType().IsDefined(typeof(SerializableAttribute), false) && v.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(v.GetType());
                foreach (var f in Fields(v.GetType(), null).Where(IsSerialized)) f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }
    }

    /// <summary>
    /// A blank stand-in for a prefab or scene object that is not here. Each field that Unity would serialize,
    /// of a component or GameObject type, gets a child object named after the field (under a holder object of
    /// its own) with a new component of that type; a UnityEvent field gets a new UnityEvent; a list of those an
    /// empty list. GetComponent on such an object adds a blank component that it lacks.
    /// </summary>
    public static class Placeholder
    {
        /// <summary>Name of the holder objects between a placeholder and its field children.</summary>
        public const string HolderName = "#";

        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { IsPlaceholder = true };
            go.AddComponentInternal(typeof(RectTransform), false);
            return go;
        }

        /// <summary>Makes an object carrying a blank component of the type, with its fields filled, under parent, and wakes it.</summary>
        public static GameObject Make(Type componentType, string name, Transform parent)
        {
            var go = Prefab(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent, false);
            if (typeof(Component).IsAssignableFrom(componentType) && componentType != typeof(Transform) && componentType != typeof(RectTransform))
                Fill(go.AddComponentInternal(componentType, false), 0);
            go.SetActive(true);
            return go;
        }

        internal static Component AddBlank(GameObject go, Type type)
        {
            var c = go.AddComponentInternal(type, false);
            Fill(c, 1);
            if (c is Behaviour b && go.activeInHierarchy) b.OnHierarchyActive(true);
            return c;
        }

        static void Fill(Component c, int depth)
        {
            if (depth > 3 || c.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (var f in SerializedFields.Fields(c.GetType(), typeof(MonoBehaviour)).Where(SerializedFields.IsSerialized))
            {
                var t = f.FieldType;
                if (f.GetValue(c) != null) continue;
                if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract) f.SetValue(c, Activator.CreateInstance(t));
                else if (t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
                    f.SetValue(c, Child(c.transform, f.Name, t, depth));
                else if (t.IsArray && IsObjectOrEvent(t.GetElementType())) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsObjectOrEvent(t.GetGenericArguments()[0]))
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static bool IsObjectOrEvent(Type t) { return typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t); }

        static object Child(Transform owner, string name, Type type, int depth)
        {
            var holder = Prefab(HolderName);
            holder.transform.SetParentRaw(owner);
            var go = Prefab(name);
            go.transform.SetParentRaw(holder.transform);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
            var comp = go.AddComponentInternal(type, false);
            Fill(comp, depth + 1);
            return comp;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// These three properties return fixed strings in this stub, where Unity reads them from
        /// the device it runs on.
        /// </summary>
        public static string deviceModel { get { return "Stand-in Phone"; } }
        public static string operatingSystem { get { return "Android OS 12 / API-31"; } }
        public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
    }


    public static class Screen
    {
        /// <summary>
        /// Width and height start at fixed values and can be assigned here. In Unity they are
        /// read-only and report the actual screen or window, and dpi likewise comes from the
        /// device.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get { return 440f; } }
    }



    /// <summary>No keys here: taps come only from the host's commands.</summary>
    public static class Input
    {
        /// <summary>
        /// Can be set here by the host. In Unity it is read-only and follows the pointer.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }

    public enum KeyCode
    {
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I,
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The tooltip text is dropped here. Unity keeps it in the attribute's tooltip field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the single-type constructor exists here. Unity also accepts two or three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

}

namespace UnityEngine.Serialization { internal class Marker { } }
