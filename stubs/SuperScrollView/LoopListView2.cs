// Stand-in for SuperScrollView's LoopListView2: a vertical list that shows all its items, each made by the game's callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public enum ItemCornerEnum { LeftBottom, LeftTop, RightTop, RightBottom }

    /// <summary>An item template of a list, found by its object's name.</summary>
    [Serializable]
    public class ItemPrefabConfData
    {
        public GameObject mItemPrefab;
    }

    public class LoopListViewItem2 : MonoBehaviour
    {
        internal string mPrefabName;
        internal float mTop;

        public int ItemIndex { get; internal set; } = -1;
        public bool IsInitHandlerCalled { get; set; }
        /// <summary>Space below the item.</summary>
        public float Padding { get; set; }
        public RectTransform CachedRectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }
    }

    /// <summary>
    /// There is no viewport to scroll here: every index from 0 to the item count is asked of the callback at
    /// once (until it answers null) and the items are stacked top down. Items come from a pool per template
    /// name, as the callback asks for them through NewListViewItem.
    /// </summary>
    public class LoopListView2 : MonoBehaviour
    {
        public List<ItemPrefabConfData> mItemPrefabDataList = new List<ItemPrefabConfData>();
        public Action mOnBeginDragAction, mOnDragingAction, mOnEndDragAction;
        /// <summary>Non-zero once the list's empty-state item has been made; until then each build first asks the callback for index -1.</summary>
        public int IsNoData;

        readonly List<LoopListViewItem2> mShown = new List<LoopListViewItem2>();
        readonly List<LoopListViewItem2> mPool = new List<LoopListViewItem2>();
        Func<LoopListView2, int, LoopListViewItem2> mOnGetItemByIndex;
        int mItemCount;

        public int ShownItemCount { get { return mShown.Count; } }
        public float ViewPortSize { get { return transform is RectTransform rt ? rt.rect.height : 0f; } }

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            mOnGetItemByIndex = onGetItemByIndex;
            SetListItemCount(itemTotalCount, true);
        }

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            mItemCount = itemCount;
            RefreshAllShownItem();
        }

        /// <summary>Gives the shown items back to their pools and asks the callback for every index again.</summary>
        public void RefreshAllShownItem()
        {
            if (mOnGetItemByIndex == null) return;
            foreach (var item in mShown)
                if (item != null) { item.gameObject.SetActive(false); mPool.Add(item); }
            mShown.Clear();
            if (IsNoData == 0)
            {
                var empty = mOnGetItemByIndex(this, -1);
                if (empty != null) empty.ItemIndex = -1;
            }
            for (int i = 0; i < mItemCount; i++)
            {
                var item = mOnGetItemByIndex(this, i);
                if (item == null) break;
                item.ItemIndex = i;
                mShown.Add(item);
            }
            Layout();
        }

        /// <summary>An item of the named template: a pooled one, a copy of the template, or a placeholder named after it.</summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            var item = mPool.Find(x => x != null && x.mPrefabName == itemPrefabName);
            if (item != null)
            {
                mPool.Remove(item);
                item.gameObject.SetActive(true);
                return item;
            }
            var conf = mItemPrefabDataList.Find(c => c != null && c.mItemPrefab != null && c.mItemPrefab.name == itemPrefabName);
            var go = conf != null ? Instantiate(conf.mItemPrefab, transform) : Placeholder.Make(typeof(LoopListViewItem2), itemPrefabName, transform);
            go.SetActive(true);
            item = go.GetComponent<LoopListViewItem2>() ?? go.AddComponent<LoopListViewItem2>();
            item.mPrefabName = itemPrefabName;
            return item;
        }

        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex)
        {
            return mShown.Find(x => x.ItemIndex == itemIndex);
        }

        /// <summary>A corner of the item, with the viewport's top left at (0, 0) and y going up.</summary>
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, ItemCornerEnum corner = ItemCornerEnum.LeftBottom)
        {
            var size = item.CachedRectTransform.rect;
            float x = corner == ItemCornerEnum.RightTop || corner == ItemCornerEnum.RightBottom ? size.width : 0f;
            float y = corner == ItemCornerEnum.LeftTop || corner == ItemCornerEnum.RightTop ? item.mTop : item.mTop - size.height;
            return new Vector3(x, y, 0f);
        }

        public void OnItemSizeChanged(int itemIndex) { Layout(); }

        void Layout()
        {
            float top = 0f;
            foreach (var item in mShown)
            {
                var rt = item.CachedRectTransform;
                item.mTop = top;
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, top);
                rt.SetAsLastSibling();
                top -= rt.rect.height + item.Padding;
            }
        }
    }
}
