/*
 * Base for pooled objects: Unity lifecycle messages are declared as empty virtuals for subclasses
 * to override, and Restore only deactivates the object, leaving it in its pool for GetFrom to
 * reactivate.
 */
using UnityEngine;

namespace CL
{
    /// <summary>
    /// 对象池中的对象, Restore 后回到池中等待复用
    /// </summary>
    public class PoolObj : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        protected virtual void FixedUpdate()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// 回收: 隐藏后由池再取出
        /// </summary>
        public void Restore()
        {
            gameObject.SetActive(false);
        }
    }
}
