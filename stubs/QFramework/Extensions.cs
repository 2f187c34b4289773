// Stand-in for QFramework's extension methods that the game calls (null checks, strings, components, dictionaries).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public static class StringExtention
    {
        public static bool IsNullOrEmpty(this string self) { return string.IsNullOrEmpty(self); }
        public static bool IsNotNullAndEmpty(this string self) { return !string.IsNullOrEmpty(self); }
    }

    public static class ObjectExtension
    {
        public static bool IsNull<T>(this T self) where T : class { return self == null; }
        public static bool IsNotNull<T>(this T self) where T : class { return self != null; }

        public static void DoIfNotNull<T>(this T self, Action<T> action) where T : class
        {
            if (self != null) action(self);
        }

        public static string ToJson<T>(this T self) { return Newtonsoft.Json.JsonConvert.SerializeObject(self); }
    }

    public static class ComponentExtension
    {
        public static T Show<T>(this T self) where T : Component { self.gameObject.SetActive(true); return self; }
        public static T Hide<T>(this T self) where T : Component { self.gameObject.SetActive(false); return self; }

        public static T LocalScale<T>(this T self, float xyz) where T : Component
        {
            self.transform.localScale = new Vector3(xyz, xyz, xyz);
            return self;
        }

        public static T LocalPositionX<T>(this T self, float x) where T : Component
        {
            var p = self.transform.localPosition;
            self.transform.localPosition = new Vector3(x, p.y, p.z);
            return self;
        }

        public static T PositionX<T>(this T self, float x) where T : Component
        {
            var p = self.transform.position;
            self.transform.position = new Vector3(x, p.y, p.z);
            return self;
        }

        public static T PositionY<T>(this T self, float y) where T : Component
        {
            var p = self.transform.position;
            self.transform.position = new Vector3(p.x, y, p.z);
            return self;
        }

        public static Vector3 GetPosition<T>(this T self) where T : Component { return self.transform.position; }

        /// <summary>Destroys every child object of the transform.</summary>
        public static T DestroyChildren<T>(this T self) where T : Component
        {
            foreach (Transform child in self.transform) UnityEngine.Object.Destroy(child.gameObject);
            return self;
        }
    }

    public static class DictionaryExtension
    {
        /// <summary>Adds the other dictionary's pairs; a key already present keeps its value unless isOverride.</summary>
        public static void AddRange<TKey, TValue>(this Dictionary<TKey, TValue> self, Dictionary<TKey, TValue> other, bool isOverride = false)
        {
            foreach (var pair in other)
                if (isOverride || !self.ContainsKey(pair.Key)) self[pair.Key] = pair.Value;
        }
    }
}

namespace UnityEngine
{
    public static class LocalScaleExtension
    {
        public static T SetLocalScaleX<T>(this T self, float x) where T : Component
        {
            var s = self.transform.localScale;
            self.transform.localScale = new Vector3(x, s.y, s.z);
            return self;
        }

        public static T SetLocalScaleY<T>(this T self, float y) where T : Component
        {
            var s = self.transform.localScale;
            self.transform.localScale = new Vector3(s.x, y, s.z);
            return self;
        }

        public static T SetLocalScaleZ<T>(this T self, float z) where T : Component
        {
            var s = self.transform.localScale;
            self.transform.localScale = new Vector3(s.x, s.y, z);
            return self;
        }
    }
}
