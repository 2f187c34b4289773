// Stand-in for DragonBones' Unity runtime: armature components whose animations run on the frame loop and report their end.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    public enum AnimationFadeOutMode { SameLayerAndGroup }

    /// <summary>What a listener is told: the event type, the animation's name and its armature.</summary>
    public class EventObject
    {
        public const string COMPLETE = "complete";

        public string type;
        public string name;
        public Armature armature;
    }

    public class Armature
    {
        public bool flipX;
        public Animation animation { get; }

        internal Armature(UnityArmatureComponent component) { animation = new Animation(this, component); }
    }

    /// <summary>
    /// Plays one animation at a time. The armature data are not read here, so every animation lasts one second a
    /// loop; a play of N times ends after N loops with a COMPLETE event, and 0 or -1 times loops for ever.
    /// </summary>
    public class Animation
    {
        const float LoopSeconds = 1f;

        readonly Armature mArmature;
        readonly UnityArmatureComponent mComponent;
        int mPlayTimes;
        float mTime;
        bool mPlaying;

        public float timeScale = 1f;
        public string lastAnimationName { get; private set; }

        internal Animation(Armature armature, UnityArmatureComponent component)
        {
            mArmature = armature;
            mComponent = component;
        }

        public void Play(string animationName = null, int playTimes = -1)
        {
            lastAnimationName = animationName ?? lastAnimationName;
            mPlayTimes = playTimes;
            mTime = 0f;
            mPlaying = lastAnimationName != null;
        }

        /// <summary>Like Play; the fade itself is not shown.</summary>
        public void FadeIn(string animationName, float fadeInTime = -1f, int playTimes = -1, int layer = 0, string group = null,
            AnimationFadeOutMode fadeOutMode = AnimationFadeOutMode.SameLayerAndGroup)
        {
            Play(animationName, playTimes);
        }

        public void GotoAndStopByFrame(string animationName, uint frame = 0)
        {
            lastAnimationName = animationName;
            mPlaying = false;
        }

        internal void Advance(float deltaTime)
        {
            if (!mPlaying || mPlayTimes <= 0) return;
            mTime += deltaTime * timeScale;
            if (!(mTime >= mPlayTimes * LoopSeconds)) return;
            mPlaying = false;
            mComponent.Dispatch(new EventObject { type = EventObject.COMPLETE, name = lastAnimationName, armature = mArmature });
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        readonly Dictionary<string, List<ListenerDelegate<EventObject>>> mListeners = new Dictionary<string, List<ListenerDelegate<EventObject>>>();

        public Armature armature { get; }
        public Animation animation { get { return armature.animation; } }
        public int sortingOrder { get; set; }

        public UnityArmatureComponent() { armature = new Armature(this); }

        /// <summary>Adds a listener for the event type; a listener already there is not added twice.</summary>
        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!mListeners.TryGetValue(type, out var list)) mListeners[type] = list = new List<ListenerDelegate<EventObject>>();
            if (!list.Contains(listener)) list.Add(listener);
        }

        internal void Dispatch(EventObject e)
        {
            if (!mListeners.TryGetValue(e.type, out var list)) return;
            foreach (var listener in list.ToArray()) PlayerLoop.Guard(() => listener(e.type, e));
        }

        void Update() { animation.Advance(Time.deltaTime); }
    }

    public class UnityFactory
    {
        public static UnityFactory factory { get; } = new UnityFactory();

        /// <summary>Nothing to read: the animations here need no data (see Animation).</summary>
        public void LoadDragonBonesData(string dragonBonesJSONPath, string name = null, float scale = 0.01f) { }
        public void LoadTextureAtlasData(string textureAtlasJSONPath, string name = null, float scale = 1f, bool isUGUI = false) { }

        /// <summary>Puts a new armature component on the object (a new object named after the armature when none is given).</summary>
        public UnityArmatureComponent BuildArmatureComponent(string armatureName, string dragonBonesName = "", string skinName = "",
            string textureAtlasName = "", GameObject gameObject = null, bool isUGUI = false)
        {
            return (gameObject ?? new GameObject(armatureName)).AddComponent<UnityArmatureComponent>();
        }
    }
}
