/*
 * Makes a horizontal ScrollRect whose content uses a GridLayoutGroup snap to one cell per page,
 * with a toggle per cloned poster tracking the page. SetInvitePic clones the hidden picBase
 * template for each background. UpdateView pads the grid so one cell sits centred in the view.
 * OnEndDrag picks the target page and builds a 0-to-1 curve that LateUpdate plays each frame. When
 * the curve ends, that page's toggle is switched on and its index is written to VmMyInviteFriends
 * as selectBgIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class PagingScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// Template toggle. Awake hides it and SetInvitePic clones it, so it has to be assigned in the
    /// Inspector.
    /// </summary>
    [SerializeField]
    private Toggle picBase;

    [SerializeField]
    private float animationDuration = 0.3f;
    /// <summary>
    /// Tangents for the curve's two keys. The curve runs from value 0 at drag end to 1 after
    /// animationDuration seconds.
    /// </summary>
    [SerializeField]
    private float key1OutTangent = 0.1f;
    [SerializeField]
    private float key1InTangent = 0;
    [SerializeField]
    private float key2InTangent = 0;
    [SerializeField]
    private float key2OutTangent = 0;
    private RectTransform rectTransform;
    private ScrollRect scrollRect;
    private bool isAnimating = false;
    private Vector2 destPosition;
    private Vector2 initialPosition;
    private AnimationCurve animationCurve;
    /// <summary>
    /// prevPageIndex is the page being snapped to and oldPageindex is the one before it.
    /// oldPageindex starts at -1, so the first snap skips the scale effect.
    /// </summary>
    private int prevPageIndex;
    private int oldPageindex = -1;
    private Rect currentViewRect;
    private List<Toggle> togs = new List<Toggle>();

    /// <summary>
    /// The centred page is drawn at full size and the others at 0.9.
    /// </summary>
    private Vector3 desScale = new Vector3(1, 1, 1);
    private Vector3 initScale = new Vector3(0.9f, 0.9f, 0.9f);
    /// <summary>
    /// Looked up once and cached, so the Update check does not call GetComponent every frame.
    /// </summary>
    public RectTransform mRectTransform
    {
        get
        {
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            return rectTransform;
        }
    }
    public ScrollRect mScrollRect
    {
        get
        {
            if (scrollRect == null)
            {
                scrollRect = GetComponent<ScrollRect>();
            }
            return scrollRect;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // 如果在动画没完成时进行拖动，此时强制将动画状态设置成完成状态
        isAnimating = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        var layout = mScrollRect.content.GetComponent<GridLayoutGroup>();
        mScrollRect.StopMovement();
        // The pitch is negative because moving forward shifts the content left. With 600-wide
        // cells and spacing 40 it is -640, and content at x = -1000 gives 1.5625, which rounds to
        // page 2.
        float pagingPitch = -(layout.cellSize.x + layout.spacing.x);
        int pageIndex = Mathf.RoundToInt(mScrollRect.content.anchoredPosition.x / pagingPitch);
        // 这个 if 语句保证了当拉动最后一个界面的时候能像前面几个界面有弹回动画（前提是触发结束拉动的时候，velocity.x小于最小的阈值）
        if (pageIndex == prevPageIndex)
        {
            // A last-frame delta of 4 px or more still turns the page. A delta.x of -10 adds the
            // delta and goes one page forward, and +10 goes one page back.
            if (Mathf.Abs(eventData.delta.x) >= 4)
            {
                mScrollRect.content.anchoredPosition += new Vector2(eventData.delta.x, 0);
                pageIndex += (int)Mathf.Sign(-eventData.delta.x);
            }
        }

        // Clamps to a poster index. The hidden picBase template is not counted, so the upper
        // limit is the last poster.
        if (pageIndex <= 0)
        {
            pageIndex = 0;
        }
        else if (pageIndex > togs.Count - 1)
        {
            pageIndex = Mathf.Max(togs.Count - 1, 0);
        }

        oldPageindex = prevPageIndex;
        prevPageIndex = pageIndex;
        float yy = pageIndex * pagingPitch;
        destPosition = new Vector2(yy, mScrollRect.content.anchoredPosition.y);

        initialPosition = mScrollRect.content.anchoredPosition;
        // Keys are stamped with absolute Time.time, so LateUpdate can evaluate the curve at
        // Time.time directly.
        var keyFrame1 = new Keyframe(Time.time, 0, key1InTangent, key1OutTangent);
        var keyFrame2 = new Keyframe(Time.time + animationDuration, 1, key2InTangent, key2OutTangent);
        animationCurve = new AnimationCurve(keyFrame1, keyFrame2);
        isAnimating = true;
    }

    private void Awake()
    {
        picBase.gameObject.SetActive(false);
    }

    private void Start()
    {
        UpdateView();
    }

    private void Update()
    {
        // 如果当前视图的宽或者高和记录状态有变化则刷新视图
        if (mRectTransform.rect.width != currentViewRect.width || mRectTransform.rect.height != currentViewRect.height)
        {
            UpdateView();
        }
    }

    private void LateUpdate()
    {
        if (isAnimating)
        {
            // After the last key's time the content is set exactly onto destPosition. The toggle
            // and view model are updated only here, once per snap.
            if (Time.time >= animationCurve.keys[animationCurve.length - 1].time)
            {
                mScrollRect.content.anchoredPosition = destPosition;
                isAnimating = false;
                if (prevPageIndex >= 0 && prevPageIndex < togs.Count)
                {
                    togs[prevPageIndex].isOn = true;
                    QFramework.Example.VmMyInviteFriends vm = VmCenter.GetVm<QFramework.Example.VmMyInviteFriends>();
                    vm.selectBgIndex = prevPageIndex;
                    Debug.Log(string.Format("选择背景图ID：{0}", prevPageIndex));
                }
                return;
            }

            Vector2 moveDestination = initialPosition + (destPosition - initialPosition) * animationCurve.Evaluate(Time.time);
            mScrollRect.content.anchoredPosition = moveDestination;
            // oldPageindex is the page shown before this snap, so the scale swap runs only after a
            // first snap has set it to a real page.
            if (prevPageIndex >= 0 && prevPageIndex < togs.Count && oldPageindex >= 0 && oldPageindex < togs.Count)
            {
                // The old page shrinks from 1 to 0.9 while the new one grows from 0.9 to 1 with
                // the same curve value. At 0.5 both are 0.95.
                Vector3 desScal = desScale - (desScale - initScale) * animationCurve.Evaluate(Time.time);
                togs[oldPageindex].transform.GetComponent<RectTransform>().localScale = desScal;
                Vector3 initScal = initScale + (desScale - initScale) * animationCurve.Evaluate(Time.time);
                togs[prevPageIndex].transform.GetComponent<RectTransform>().localScale = initScal;
            }
        }
    }

    private void UpdateView()
    {
        currentViewRect = mRectTransform.rect;
        var layout = mScrollRect.content.GetComponent<GridLayoutGroup>();
        // Example: a view 1080 wide with 600-wide cells gives 240 padding on each side, so the
        // first cell sits centred and later cells centre at each pitch.
        int xPadding = Mathf.RoundToInt((currentViewRect.width - layout.cellSize.x) / 2);
        int yPadding = Mathf.RoundToInt((currentViewRect.height - layout.cellSize.y) / 2);
        layout.padding = new RectOffset(xPadding, xPadding, yPadding, yPadding);
    }

    public void SetInvitePic(List<DataBg> listBg)
    {
        // New toggles are made only when there are fewer than the list needs, and then the loop
        // adds only the missing ones. Existing toggles are never updated or removed.
        if (togs.Count < listBg.Count)
        {
            for (var i = togs.Count; i < listBg.Count; i++)
            {               
                var tog = GameObject.Instantiate<Toggle>(picBase);
                tog.gameObject.SetActive(true);
                tog.transform.SetParent(picBase.transform.parent);
                tog.transform.localScale = picBase.transform.localScale;
                tog.isOn = false;
                togs.Add(tog);
                // The background sprite comes from the list entry. The head and QR icons use the
                // same user values for every clone.
                tog.transform.GetComponent<CL.AsyncSpriteLoader>().SpriteName = listBg[i].thumb;
                tog.transform.Find("HeadIcon").GetComponent<CL.AsyncSpriteLoader>().SpriteName = QFramework.MonoSingleton<ModelUser>.Instance.UserHeadImg;
                tog.transform.Find("QrIcon").GetComponent<CL.AsyncSpriteLoader>().SpriteName = QFramework.MonoSingleton<ModelUser>.Instance.MyShareLink;
            }
        }
        if (togs.Count > 0)
        {
            // Every call switches the first toggle on and sets it to full size, whatever page was
            // shown before.
            togs[0].isOn = true;
            togs[0].transform.GetComponent<RectTransform>().localScale = desScale;
        }

    }
}
