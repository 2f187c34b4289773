/*
 * Extends Pool to several templates: GetPrefab picks one of mPrefabs with equal chance and reuses
 * or clones it through GetFrom, and GetOneOnWalk samples among active clones carrying a given
 * component.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CL
{
    /// <summary>
    /// 多个模板的对象池, 每次随机取一个模板
    /// </summary>
    public class PoolMultiple : Pool
    {
        public List<GameObject> mPrefabs = new List<GameObject>();

        /// <summary>
        /// Replaces Pool's Awake, so only the templates in mPrefabs are hidden here.
        /// </summary>
        void Awake()
        {
            foreach (var prefab in mPrefabs)
            {
                if (prefab != null && prefab.transform.IsChildOf(transform))
                {
                    prefab.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hides rather than overrides, so a caller holding a Pool reference still gets the single
        /// mPrefab; mPrefabs needs at least one entry.
        /// </summary>
        public new Transform GetPrefab()
        {
            return GetFrom(mPrefabs[Random.Range(0, mPrefabs.Count)]);
        }

        /// <summary>
        /// 随机一个正在外面走的对象, 没有返回 null
        /// </summary>
        public T GetOneOnWalk<T>() where T : Component
        {
            var walking = mItems.Where(t => t != null && t.gameObject.activeSelf && t.GetComponent<T>() != null).ToList();
            if (walking.Count == 0)
            {
                return null;
            }
            return walking[Random.Range(0, walking.Count)].GetComponent<T>();
        }
    }
}
