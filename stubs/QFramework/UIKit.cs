// Stand-in for QFramework's UIKit: panels opened as placeholders under the UIRoot layers, with their life-cycle calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QFramework
{
    /// <summary>The UIRoot layers, bottom to top.</summary>
    public enum UILevel { Bg, Common, PopUI, Pop, Top }

    public interface IUIData { }

    public class UIPanelData : IUIData { }

    /// <summary>A message handed to a panel's ProcessMsg.</summary>
    public class QMsg { }

    /// <summary>A panel: UIKit calls OnInit once, then OnOpen and OnShow each time it opens; OnHide, OnClose and ClearUIComponents as it goes.</summary>
    public abstract class UIPanel : MonoBehaviour
    {
        protected IUIData mUIData;
        internal bool mInited;

        protected virtual void OnInit(IUIData uiData = null) { }
        protected virtual void OnOpen(IUIData uiData = null) { }
        protected virtual void OnShow() { }
        protected virtual void OnHide() { }
        protected virtual void OnClose() { }
        protected virtual void ClearUIComponents() { }
        protected virtual void ProcessMsg(int eventId, QMsg msg) { }

        internal void Open(IUIData uiData)
        {
            if (uiData != null) mUIData = uiData;
            gameObject.SetActive(true);
            if (!mInited)
            {
                mInited = true;
                OnInit(uiData);
            }
            OnOpen(uiData);
            OnShow();
        }

        internal void DoHide()
        {
            OnHide();
            gameObject.SetActive(false);
        }

        internal void DoClose()
        {
            OnClose();
            ClearUIComponents();
            Destroy(gameObject);
        }
    }

    /// <summary>The root of the UI: a canvas with a camera and one layer object per UILevel, made on first use.</summary>
    public class UIRoot : MonoBehaviour
    {
        static UIRoot sInstance;
        RectTransform[] mLayers;

        public Camera UICamera;

        public static UIRoot Instance
        {
            get
            {
                if (sInstance == null) sInstance = FindObjectOfType<UIRoot>();
                if (sInstance == null)
                {
                    var go = new GameObject("UIRoot");
                    DontDestroyOnLoad(go);
                    sInstance = go.AddComponent<UIRoot>();
                }
                sInstance.Build();
                return sInstance;
            }
        }

        /// <summary>Gives the root a canvas drawn by its own camera, and the layers as its first children, bottom first.</summary>
        void Build()
        {
            if (mLayers != null) return;
            mLayers = Enum.GetValues(typeof(UILevel)).Cast<UILevel>().Select(level =>
            {
                var layer = new GameObject(level.ToString(), typeof(RectTransform));
                layer.transform.SetParent(transform, false);
                return (RectTransform)layer.transform;
            }).ToArray();
            if (UICamera == null)
            {
                var cam = new GameObject("UICamera");
                cam.transform.SetParent(transform, false);
                UICamera = cam.AddComponent<Camera>();
            }
            var canvas = GetComponent<Canvas>();
            if (canvas == null) canvas = gameObject.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = UICamera;
        }

        /// <summary>The layer object that holds the panels of a level.</summary>
        public RectTransform GetLayer(UILevel level) { Build(); return mLayers[(int)level]; }

        public RectTransform Bg { get { return GetLayer(UILevel.Bg); } }
        public RectTransform PopUI { get { return GetLayer(UILevel.PopUI); } }
    }

    public static class UIKit
    {
        static readonly List<UIPanel> sPanels = new List<UIPanel>();

        /// <summary>The panels that are open (shown or hidden, not closed), bottom-most first, as the layers draw them.</summary>
        static List<UIPanel> OpenPanels
        {
            get
            {
                sPanels.RemoveAll(p => p == null);
                return sPanels.OrderBy(p => Depth(p.transform)).ToList();
            }
        }

        static string Depth(Transform t)
        {
            // A sort key made of each ancestor's sibling index, so layers sort in order and panels by sibling.
            var key = "";
            for (; t != null; t = t.parent) key = t.GetSiblingIndex().ToString("D6") + "/" + key;
            return key;
        }

        static UIPanel Find(Func<UIPanel, bool> match)
        {
            sPanels.RemoveAll(p => p == null);
            return sPanels.FirstOrDefault(match);
        }

        public static T GetPanel<T>() where T : UIPanel { return (T)Find(p => p.GetType() == typeof(T)); }

        public static UIPanel GetPanel(string panelName) { return Find(p => p.GetType().Name == panelName); }

        public static T OpenPanel<T>(UILevel level = UILevel.Common, IUIData uiData = null, string assetBundleName = null, string prefabName = null) where T : UIPanel
        {
            return (T)Open(typeof(T), level, uiData);
        }

        public static UIPanel OpenPanel(string panelName, UILevel level = UILevel.Common, IUIData uiData = null)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                .FirstOrDefault(t => t.Name == panelName && typeof(UIPanel).IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null) throw new ArgumentException("No panel named " + panelName);
            return Open(type, level, uiData);
        }

        static Type[] Types(System.Reflection.Assembly a)
        {
            try { return a.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }

        static UIPanel Open(Type type, UILevel level, IUIData uiData)
        {
            var panel = Find(p => p.GetType() == type);
            if (panel == null)
            {
                var go = Placeholder.Make(type, type.Name, UIRoot.Instance.GetLayer(level));
                panel = (UIPanel)go.GetComponent(type);
                sPanels.Add(panel);
            }
            panel.Open(uiData);
            return panel;
        }

        public static void HidePanel<T>() where T : UIPanel { Hide(GetPanel<T>()); }

        public static void HidePanel(string panelName) { Hide(GetPanel(panelName)); }

        static void Hide(UIPanel panel)
        {
            if (panel != null) panel.DoHide();
        }

        public static void ClosePanel<T>() where T : UIPanel { Close(GetPanel<T>()); }

        public static void ClosePanel(string panelName) { Close(GetPanel(panelName)); }

        static void Close(UIPanel panel)
        {
            if (panel == null) return;
            sPanels.Remove(panel);
            panel.DoClose();
        }

        /// <summary>Closes every open panel, top-most first.</summary>
        public static void CloseAllPanel()
        {
            var panels = OpenPanels;
            panels.Reverse();
            foreach (var p in panels) Close(p);
        }
    }
}
