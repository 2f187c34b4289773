// Stand-in for UnityEngine.UI's layout and scrolling: ScrollRect, the layout groups, RectOffset, LayoutRebuilder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A scroll view: its content's position against the viewport is the scroll state.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        RectTransform mContent, mViewport;
        ScrollRectEvent mOnValueChanged = new ScrollRectEvent();
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get { return mOnValueChanged; } set { mOnValueChanged = value; } }

        /// <summary>On a blank stand-in object, the viewport and content are children made on first use.</summary>
        public RectTransform viewport
        {
            get { return mViewport ?? (mViewport = PlaceholderParts.Child(this, "Viewport")); }
            set { mViewport = value; }
        }
        public RectTransform content
        {
            get { return mContent ?? (mContent = PlaceholderParts.Child(viewport != null ? (Component)viewport : this, "Content")); }
            set { mContent = value; }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        /// <summary>How far the content can move on each axis: its size less the view's, never below 0.</summary>
        Vector2 Range
        {
            get
            {
                var view = (viewport != null ? viewport : (RectTransform)transform).rect.size;
                var size = content.rect.size;
                return new Vector2(Mathf.Max(0f, size.x - view.x), Mathf.Max(0f, size.y - view.y));
            }
        }

        /// <summary>0 at the left edge, 1 at the right; the content moves left as it grows.</summary>
        public float horizontalNormalizedPosition
        {
            get { var r = Range.x; return r > 0f ? -content.anchoredPosition.x / r : 0f; }
            set { Move(new Vector2(-value * Range.x, content.anchoredPosition.y)); }
        }
        /// <summary>1 at the top, 0 at the bottom; the content moves up as it falls.</summary>
        public float verticalNormalizedPosition
        {
            get { var r = Range.y; return r > 0f ? 1f - content.anchoredPosition.y / r : 1f; }
            set { Move(new Vector2(content.anchoredPosition.x, (1f - value) * Range.y)); }
        }
        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
        }

        void Move(Vector2 position)
        {
            if (content.anchoredPosition == position) return;
            content.anchoredPosition = position;
            mOnValueChanged.Invoke(normalizedPosition);
        }
    }

    [Serializable]
    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    /// <summary>Places its active children, from its top-left corner inside the padding, when the layout is rebuilt.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        RectOffset mPadding = new RectOffset();
        public RectOffset padding { get { return mPadding; } set { mPadding = value; } }

        internal void Arrange()
        {
            var box = ((RectTransform)transform).rect;
            var children = transform.Children.Where(c => c.gameObject.activeSelf).OfType<RectTransform>().ToList();
            float x = box.xMin + padding.left, y = box.yMax - padding.top;
            foreach (var c in children)
            {
                var size = Place(c, ref x, ref y, box.xMin + padding.left, box.xMax - padding.right);
                c.anchoredPosition = new Vector2(x + size.x * c.pivot.x, y - size.y * (1f - c.pivot.y));
                Advance(size, ref x, ref y);
            }
        }
        /// <summary>Gives the child's size, moving the cursor first if the child must start a new row.</summary>
        internal virtual Vector2 Place(RectTransform child, ref float x, ref float y, float left, float right) { return child.sizeDelta; }
        internal abstract void Advance(Vector2 size, ref float x, ref float y);
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override void Advance(Vector2 size, ref float x, ref float y) { x += size.x + spacing; }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override void Advance(Vector2 size, ref float x, ref float y) { y -= size.y + spacing; }
    }

    /// <summary>Cells of one size, left to right, wrapping to a new row at the right edge.</summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }

        internal override Vector2 Place(RectTransform child, ref float x, ref float y, float left, float right)
        {
            if (x > left && x + cellSize.x > right) { x = left; y -= cellSize.y + spacing.y; }
            child.sizeDelta = cellSize;
            return cellSize;
        }
        internal override void Advance(Vector2 size, ref float x, ref float y) { x += size.x + spacing.x; }
    }

    public static class LayoutRebuilder
    {
        /// <summary>Lays out the layout groups at and under the rectangle, inner ones first.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            foreach (var group in layoutRoot.GetComponentsInChildren<LayoutGroup>().Reverse())
                if (group.isActiveAndEnabled) group.Arrange();
        }
    }
}
