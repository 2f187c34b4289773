/*
 * Hands out pooled copies of a template. GetFrom reactivates an inactive clone of the requested
 * template if one exists, and otherwise instantiates a new one under the pool, tracking every
 * clone in mItems. Objects return to the pool by being deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CL
{
    /// <summary>
    /// 对象池: 先复用隐藏(已回收)的对象, 没有就克隆 mPrefab
    /// </summary>
    public class Pool : MonoBehaviour
    {
        public GameObject mPrefab;

        protected readonly List<Transform> mItems = new List<Transform>();

        void Awake()
        {
            // 模板挂在池下时不参与显示
            if (mPrefab != null && mPrefab.transform.IsChildOf(transform))
            {
                mPrefab.SetActive(false);
            }
        }

        /// <summary>
        /// 取出一个显示中的对象
        /// </summary>
        public Transform GetPrefab()
        {
            return GetFrom(mPrefab);
        }

        protected Transform GetFrom(GameObject prefab)
        {
            // Drops clones destroyed elsewhere so the loop below never touches a dead Transform.
            mItems.RemoveAll(t => t == null);
            foreach (var t in mItems)
            {
                // Matches on Unity's "(Clone)" suffix, so "Guest" is reused only by
                // "Guest(Clone)"; a renamed clone is never reused.
                if (!t.gameObject.activeSelf && t.name == prefab.name + "(Clone)")
                {
                    t.gameObject.SetActive(true);
                    return t;
                }
            }
            var item = Instantiate(prefab, transform).transform;
            item.gameObject.SetActive(true);
            mItems.Add(item);
            return item;
        }
    }
}
