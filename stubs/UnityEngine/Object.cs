// Stand-in for UnityEngine's object model: Object, GameObject, Component, Transform, RectTransform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int sNextId;
        readonly int mId = System.Threading.Interlocked.Increment(ref sNextId);
        string mName;
        internal bool mDestroyed;

        public virtual string name { get { return mName; } set { mName = value; } }
        public HideFlags hideFlags { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.mDestroyed, bNull = (object)b == null || b.mDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !((object)o == null || o.mDestroyed); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && mDestroyed; }
        public override int GetHashCode() { return mId; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj) return;
            if (t > 0f) PlayerLoop.After(t, () => Destroy(obj));
            else PlayerLoop.DestroyAtEndOfFrame(obj);
        }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, which destroys at once whatever it is
        /// given, unlike Unity, which refuses to destroy assets unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) { DestroyNow(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform tr) tr.gameObject.DestroyTree();
            else if (obj is Component c) c.DestroyComponent();
            else obj.mDestroyed = true;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which moves the object into a scene that is
        /// kept when other scenes load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
        /// <summary>
        /// worldPositionStays is passed on, but Clone takes no such argument, so the copy always
        /// keeps the original's local layout under the new parent, unlike Unity, which keeps the
        /// world pose when it is true.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }
        /// <summary>
        /// The copy is moved only after Clone has returned, and if it is active its Awake and
        /// OnEnable have by then run at the original's local spot, unlike Unity, where they already
        /// see the given position and rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = (T)Clone(original, null, false);
            var tr = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (tr != null) { tr.position = position; tr.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = (T)Clone(original, parent, false);
            var tr = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (tr != null) { tr.position = position; tr.rotation = rotation; }
            return copy;
        }
        public static Object Instantiate(Object original) { return Clone(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false); }

        static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return GameObject.CloneTree(go, parent);
            if (original is Component comp)
            {
                var copy = GameObject.CloneTree(comp.gameObject, parent);
                return copy.GetComponents(comp.GetType()).ElementAt(Array.IndexOf(comp.gameObject.GetComponents(comp.GetType()), comp));
            }
            // MemberwiseClone also copies mId, so the clone has the original's hash code, unlike
            // Unity, where every instantiated object gets its own instance ID.
            var shallow = (Object)original.MemberwiseClone();
            shallow.mName = original.name + "(Clone)";
            return shallow;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.sAll.Where(g => g.activeInHierarchy)
                .SelectMany(g => typeof(GameObject) == typeof(T) ? new Object[] { g } : g.mComponents.Cast<Object>())
                .OfType<T>().ToArray();
        }
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> sAll = new List<GameObject>();
        internal readonly List<Component> mComponents = new List<Component>();
        bool mActiveSelf = true;
        /// <summary>Set on objects that stand for a prefab that is not here: GetComponent then adds what it lacks.</summary>
        public bool IsPlaceholder;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sAll.Add(this);
            AddComponentInternal(typeof(Transform), false);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return (Transform)mComponents[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag that is not
        /// defined in the project is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// No range check in this stub; Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return mActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return !mDestroyed && mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Always the default Scene value in this stub, which is not a valid scene, unlike Unity,
        /// which returns the scene the object belongs to.
        /// </summary>
        public SceneManagement.Scene scene { get { return default; } }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (mDestroyed || mActiveSelf == value) return;
            bool was = activeInHierarchy;
            mActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now) PropagateActive(now);
        }

        internal void PropagateActive(bool now)
        {
            foreach (var c in mComponents.ToArray())
                if (c is Behaviour b) b.OnHierarchyActive(now);
            foreach (var child in transform.Children.ToArray())
                if (child.gameObject.mActiveSelf) child.gameObject.PropagateActive(now);
        }

        public Component AddComponent(Type type) { return AddComponentInternal(type, true); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponentInternal(Type type, bool wake)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (mComponents.Count > 0)
                {
                    if (type == typeof(RectTransform) && !(mComponents[0] is RectTransform))
                    {
                        var old = (Transform)mComponents[0];
                        var rt = (RectTransform)Component.Create(typeof(RectTransform), this);
                        old.MoveTo(rt);
                        mComponents[0] = rt;
                        return rt;
                    }
                    return mComponents[0];
                }
            }
            var comp = Component.Create(type, this);
            mComponents.Add(comp);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponentRaw(req.m_Type0) == null && !req.m_Type0.IsAbstract) AddComponentInternal(req.m_Type0, wake);
            if (wake && comp is Behaviour beh && activeInHierarchy) beh.OnHierarchyActive(true);
            return comp;
        }

        internal Component GetComponentRaw(Type type)
        {
            foreach (var c in mComponents) if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            var c = GetComponentRaw(type);
            if (c == null && IsPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !mDestroyed)
                c = Placeholder.AddBlank(this, type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            return mComponents.FirstOrDefault(c => c.GetType().Name == type && !c.mDestroyed);
        }
        public Component[] GetComponents(Type type) { return mComponents.Where(c => type.IsInstanceOfType(c) && !c.mDestroyed).ToArray(); }
        public T[] GetComponents<T>() { return mComponents.OfType<T>().Where(c => !(c as Object).mDestroyed).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            return (Component)GetComponentsInChildren<Component>(includeInactive).FirstOrDefault(type.IsInstanceOfType);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> result) { GetComponentsInChildren(false, result); }
        static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.Children) Collect(child.gameObject, list, includeInactive);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            foreach (var c in mComponents.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                var m = Messages.Find(c.GetType(), methodName);
                if (m == null) continue;
                found = true;
                var ps = m.GetParameters();
                PlayerLoop.Guard(() => m.Invoke(c, ps.Length == 0 ? null : new[] { value }));
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in sAll.Where(g => g.transform.parent == null && g.activeInHierarchy && g.name == parts[0]).ToList())
                {
                    var t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return sAll.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            if (mDestroyed) return;
            foreach (var child in transform.Children.ToArray()) child.gameObject.DestroyTree();
            if (activeInHierarchy)
                foreach (var c in mComponents.ToArray()) if (c is Behaviour b) b.OnHierarchyActive(false);
            foreach (var c in mComponents.ToArray()) if (c is MonoBehaviour mb) mb.SendDestroy();
            foreach (var c in mComponents) c.mDestroyed = true;
            transform.SetParentRaw(null);
            mDestroyed = true;
            sAll.Remove(this);
        }

        internal static GameObject CloneTree(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyStructure(original, map);
            copy.name = original.name + "(Clone)";
            var wasActive = copy.mActiveSelf;
            copy.mActiveSelf = false;
            if (parent != null) copy.transform.SetParentRaw(parent);
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) SerializedFields.CopyFields(src, (Component)pair.Value, map);
            copy.transform.CopyLayout(original.transform);
            if (wasActive) { copy.mActiveSelf = true; if (copy.activeInHierarchy) copy.PropagateActive(true); }
            return copy;
        }

        static GameObject CopyStructure(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, IsPlaceholder = original.IsPlaceholder };
            copy.mActiveSelf = original.mActiveSelf;
            map[original] = copy;
            if (original.transform is RectTransform) copy.AddComponentInternal(typeof(RectTransform), false);
            map[original.transform] = copy.transform;
            foreach (var c in original.mComponents)
            {
                if (c is Transform || c.mDestroyed) continue;
                var existing = copy.GetComponentRaw(c.GetType());
                var nc = existing != null && existing.GetType() == c.GetType() && !map.ContainsValue(existing) ? existing : Component.Create(c.GetType(), copy);
                if (!copy.mComponents.Contains(nc)) copy.mComponents.Add(nc);
                if (c is Behaviour b) ((Behaviour)nc).SetEnabledRaw(b.enabled);
                map[c] = nc;
            }
            foreach (var child in original.transform.Children)
            {
                var cc = CopyStructure(child.gameObject, map);
                cc.transform.SetParentRaw(copy.transform);
                cc.transform.CopyLayout(child);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        GameObject mGameObject;
        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject?.transform; } }
        public override string name { get { return mGameObject?.name; } set { if (mGameObject != null) mGameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }

        internal static Component Create(Type type, GameObject owner)
        {
            var c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            c.mGameObject = owner;
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            ctor?.Invoke(c, null);
            if (c is MonoBehaviour mb) PlayerLoop.Register(mb);
            return c;
        }

        internal void DestroyComponent()
        {
            // Destroying a Transform takes down its whole GameObject in this stub, unlike Unity,
            // which refuses with an error and leaves the object in place.
            if (this is Transform) { gameObject.DestroyTree(); return; }
            if (this is Behaviour b && b.enabled && gameObject.activeInHierarchy) b.OnHierarchyActive(false);
            if (this is MonoBehaviour mb) mb.SendDestroy();
            mDestroyed = true;
            gameObject.mComponents.Remove(this);
        }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public void GetComponents<T>(List<T> results) { gameObject.GetComponents(results); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { gameObject.GetComponentsInChildren(includeInactive, result); }
        public void GetComponentsInChildren<T>(List<T> result) { gameObject.GetComponentsInChildren(result); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        Transform mParent;
        internal readonly List<Transform> Children = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;

        public Transform parent { get { return mParent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.mParent != null) t = t.mParent; return t; } }
        public int childCount { get { return Children.Count; } }
        /// <summary>A placeholder answers an index past its children with new blank children, as its prefab would have carried them.</summary>
        public Transform GetChild(int index)
        {
            while (gameObject.IsPlaceholder && index >= Children.Count) Placeholder.Prefab("Child" + Children.Count).transform.SetParentRaw(this);
            // An index past the children of an object that is not a placeholder throws the list's
            // ArgumentOutOfRangeException here, unlike Unity, which throws a UnityException saying
            // the child is out of bounds.
            return Children[index];
        }
        public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == mParent) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ls = lossyScale;
            bool was = gameObject.activeInHierarchy;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = mParent != null ? mParent.lossyScale : Vector3.one;
                mLocalScale = new Vector3(ps.x != 0 ? ls.x / ps.x : ls.x, ps.y != 0 ? ls.y / ps.y : ls.y, ps.z != 0 ? ls.z / ps.z : ls.z);
            }
            bool now = gameObject.activeInHierarchy;
            if (was != now) gameObject.PropagateActive(now);
        }
        internal void SetParentRaw(Transform p)
        {
            mParent?.Children.Remove(this);
            mParent = p == null ? null : p;
            mParent?.Children.Add(this);
        }
        internal void MoveTo(Transform other)
        {
            other.mLocalPosition = mLocalPosition; other.mLocalRotation = mLocalRotation; other.mLocalScale = mLocalScale;
            var p = mParent; SetParentRaw(null); other.SetParentRaw(p);
            foreach (var c in Children.ToArray()) { c.mParent = other; other.Children.Add(c); }
            Children.Clear();
            mDestroyed = true;
        }
        internal virtual void CopyLayout(Transform from)
        {
            mLocalPosition = from.mLocalPosition; mLocalRotation = from.mLocalRotation; mLocalScale = from.mLocalScale;
        }

        /// <summary>A placeholder answers a path that it lacks with new blank children of those names, as its prefab would have carried them.</summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                var child = t.Children.FirstOrDefault(c => c.name == part);
                if (child == null && t.gameObject.IsPlaceholder) (child = Placeholder.Prefab(part).transform).SetParentRaw(t);
                if (child == null) return null;
                t = child;
            }
            return t;
        }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.mParent) if (t == p) return true; return false; }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetSiblingIndex(int index)
        {
            if (mParent == null) return;
            mParent.Children.Remove(this);
            mParent.Children.Insert(Math.Max(0, Math.Min(index, mParent.Children.Count)), this);
        }
        public int GetSiblingIndex() { return mParent == null ? 0 : mParent.Children.IndexOf(this); }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { mLocalRotation = Quaternion.Euler(value); } }
        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }
        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x != 0 ? v.x / s.x : 0, s.y != 0 ? v.y / s.y : 0, s.z != 0 ? v.z / s.z : 0);
        }
        public void Rotate(Vector3 euler, Space space = Space.Self)
        {
            var q = Quaternion.Euler(euler);
            if (space == Space.Self) mLocalRotation = mLocalRotation * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        /// <summary>
        /// Uses axis * angle as Euler angles, which matches Unity's turn of angle degrees about
        /// axis only when axis is a unit vector along x, y or z.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// Always the local position in this stub, unlike Unity, which measures it from the anchor
        /// reference point, so the two agree only for some anchor and pivot settings.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        /// <summary>
        /// The size is sizeDelta alone here, unlike Unity, which adds the parent's size times the
        /// anchor spread, so stretched anchors give other sizes in Unity.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // Sets sizeDelta to size directly, which matches Unity only when the anchors on that
            // axis meet at one point.
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
        }
        internal override void CopyLayout(Transform from)
        {
            base.CopyLayout(from);
            if (from is RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }
        }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;
        internal bool mActiveState;
        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (gameObject != null && gameObject.activeInHierarchy && !mDestroyed) UpdateState(value);
            }
        }
        public bool isActiveAndEnabled { get { return mEnabled && gameObject != null && gameObject.activeInHierarchy && !mDestroyed; } }
        internal void SetEnabledRaw(bool v) { mEnabled = v; }
        internal virtual void OnHierarchyActive(bool active)
        {
            if (mEnabled) UpdateState(active);
        }
        internal virtual void UpdateState(bool active) { mActiveState = active; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken, mStarted;
        internal readonly List<PlayerLoop.Routine> mRoutines = new List<PlayerLoop.Routine>();


        internal override void OnHierarchyActive(bool active)
        {
            if (active && !mAwoken)
            {
                mAwoken = true;
                Messages.Call(this, "Awake");
                if (mDestroyed || !gameObject.activeInHierarchy) return;
            }
            if (!active) PlayerLoop.StopRoutines(this, true);
            base.OnHierarchyActive(active);
        }
        internal override void UpdateState(bool active)
        {
            if (mActiveState == active) return;
            base.UpdateState(active);
            Messages.Call(this, active ? "OnEnable" : "OnDisable");
        }
        internal void SendDestroy()
        {
            if (mDestroyed) return;
            PlayerLoop.StopRoutines(this, false);
            PlayerLoop.CancelInvokes(this, null);
            if (mAwoken) Messages.Call(this, "OnDestroy");
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Start(this, routine); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return result is IEnumerator e ? PlayerLoop.Start(this, e, methodName) : null;
        }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvokes(this, methodName); }
        public bool IsInvoking() { return PlayerLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return PlayerLoop.IsInvoking(this, methodName); }
    }

    /// <summary>Unity's messages, found by name on the most derived class that declares them, private ones too.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> sCache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (sCache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsAbstract && !x.ContainsGenericParameters)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) break;
            }
            sCache[(type, name)] = m;
            return m;
        }

        internal static void Call(MonoBehaviour target, string name)
        {
            var m = Find(target.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            var result = PlayerLoop.Guard(() => m.Invoke(target, null));
            if (result is IEnumerator e && (name == "Start" || name == "OnEnable" || name == "Awake")) target.StartCoroutine(e);
        }
    }
}
