/*
 * Builds a scrolling list from a data list, placing one prefab instance per entry in a row or
 * column itemSize apart, and hides items outside the scroll panel's visible area. Awake reads the
 * scroll direction and saves the starting scroll position and clip offset, so ScrollView must be
 * assigned and Awake must run before Init. Init stores the data and per-item callback, creates and
 * positions every item, and runs one culling pass. It then reruns that pass on every panel clip
 * move. Add appends a single item, and RemoveAll destroys all items and scrolls back to the saved
 * start.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBetterGrid : MonoBehaviour
{
    public delegate void OnItemInit(DynamicItem ItemObject, DynamicData data);

    /// <summary>
    /// 每个Item占用的空间
    /// </summary>
    public int itemSize = 100;

    /// <summary>
    /// 创建的模版对象，必须有一个UIWidget的组件，假设它为Item
    /// </summary>
    public GameObject ItemPrefab;

    /// <summary>
    /// 是否剔除不在视图中的内容
    /// </summary>
    public bool cullContent = true;

    /// <summary>
    /// 关联的ScrollPanel
    /// </summary>
    public UIPanel ScrollPanel;

    /// <summary>
    /// 关联的ScrollView
    /// </summary>
    public UIScrollView ScrollView;

    /// <summary>
    /// 记录创建的所有Item
    /// </summary>
    BetterList<Transform> mChildren = new BetterList<Transform>();
    Transform mTrans;
    bool mHorizontal = false;

    /// <summary>
    /// 需要显示的数据
    /// </summary>
    List<DynamicData> dataList;
    public List<DynamicData> DataList
    {
        get { return dataList; }
    }

    OnItemInit onItemInit;
    /// <summary>
    /// 功能初始化
    /// </summary>
    /// <param name="datas">数据列表</param>
    /// <param name="onInitCall"></param>
    public void Init(List<DynamicData> datas, OnItemInit onInitCall)
    {
        dataList = datas;
        onItemInit = onInitCall;

        // datas must be non-null because item creation reads its Count; the culling pass and the
        // clip-move hook are skipped when ScrollPanel is not set.
        SortBasedOnScrollMovement();
        if (ScrollPanel != null)
        {
            WrapContent(null);
            ScrollPanel.onClipMove = OnMove;
        }
    }

    void Awake()
    {
        mTrans = transform;
        // Only Horizontal sets mHorizontal; any other movement mode lays items out vertically.
        if (ScrollView.movement == UIScrollView.Movement.Horizontal)
        {
            mHorizontal = true;
        }
        else if (ScrollView.movement == UIScrollView.Movement.Vertical)
        {
            mHorizontal = false;
        }
        // These two values are what RemoveAll restores to return the list to its start.
        initLocalPostion = ScrollView.transform.localPosition;
        initClipOffset = ScrollView.panel.clipOffset;
    }

    void Start()
    {
    }

    /// <summary>
    /// 滑动列表回滚到初始化
    /// </summary>
    Vector3 initLocalPostion = Vector3.zero;
    Vector3 initClipOffset = Vector3.zero;

    /// <summary>
    /// 释放内存，删除所有Item
    /// </summary>
    public void RemoveAll()
    {
        // Items are destroyed immediately, so the child count is already correct if the grid is
        // refilled in the same frame.
        for (int i = 0; i < mChildren.size; i++)
        {
            DestroyImmediate(mChildren[i].gameObject);
        }
        mChildren.Clear();
        // Clears the list passed to Init, which the caller still holds. Skipped if there is no
        // list.
        if (dataList != null) dataList.Clear();
        dataList = null;

        //回到顶部
        SpringPanel spring = SpringPanel.Begin(ScrollView.gameObject, Vector3.zero, 0);

        // Starting a spring with strength 0 and then disabling it stops any spring motion before
        // the position and clip offset are restored.
        if (spring != null)
        {
            spring.enabled = false;
        }
        ScrollView.currentMomentum = Vector3.zero;
        ScrollView.transform.localPosition = initLocalPostion;
        ScrollView.panel.clipOffset = initClipOffset;
    }

    /// <summary>
    /// 添加一条数据
    /// </summary>
    /// <param name="data"></param>
    public void Add(DynamicData data)
    {
        if (data != null)
        {
            DynamicItem item = CreateItem();

            Transform t = item.Widget.gameObject.transform;
            // Placement uses the size after adding, so the first item sits at 0 and, vertically
            // with itemSize 100, the third sits at y = -200. The data goes only to the callback:
            // DataList is not extended, and no culling pass runs until the panel next moves.
            mChildren.Add(t);
            //设置其显示的位置

            t.localPosition = mHorizontal ? new Vector3((mChildren.size - 1) * itemSize, 0, 0) :
                  new Vector3(0, -(mChildren.size - 1) * itemSize, 0);

            if (onItemInit != null)
            {
                onItemInit(item, data);
            }
        }
    }
    
    
    /// <summary>
    /// 当ScrollPanel滑动的时候，回调在此函数中处理，进行对内容的循环调整处理
    /// </summary>
    /// <param name="panel"></param>
    protected virtual void OnMove(UIPanel panel)
    {
        WrapContent(null);
    }

    /// <summary>
    /// 创建一个新的Item
    /// </summary>
    /// <returns></returns>
    private DynamicItem CreateItem()
    {
        // NGUITools.AddChild instantiates ItemPrefab under this grid. The prefab needs a UIWidget,
        // since Add reads item.Widget without a check, and IndexOfView is left at -1.
        GameObject child = NGUITools.AddChild(gameObject, ItemPrefab);
        UIWidget widget = child.GetComponent<UIWidget>();
        DynamicItem Dy = new DynamicItem();
        Dy.Widget = widget;
        child.SetActive(true);

        return Dy;
    }

    /// <summary>
    /// 根据显示的位置进行排序
    /// </summary>
    public void SortBasedOnScrollMovement()
    {
        int dataCont = dataList.Count;

        for (int i = 0; i < dataCont; i++)
        {
            DynamicItem item = CreateItem();

            //执行Item创建回调
            if (onItemInit != null)
            {
                onItemInit(item, dataList[i]);
            }
        }

        // mChildren is rebuilt from every child of this transform, not only the new items, so any
        // other child object is also positioned and culled, in sibling order.
        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; i++)
            mChildren.Add(mTrans.GetChild(i));

        ResetChildPositions();
    }

    void ResetChildPositions()
    {
        // Position follows list index: index i goes to x = i * itemSize horizontally or y = -i *
        // itemSize vertically.
        for (int i = 0; i < mChildren.size; i++)
        {
            Transform t = mChildren[i];

            //设置其显示的位置
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0, 0) :
                new Vector3(0, -i * itemSize, 0);
        }
    }

    public void WrapContent(Transform Specified = null)
    {
        // Panel corners are moved into this grid's local space; index 0 is the bottom-left corner
        // and index 2 the top-right, and their midpoint is the centre.
        Vector3[] CornersPos = ScrollPanel.worldCorners;

        for (int i = 0; i < 4; i++)
        {
            Vector3 v = CornersPos[i];
            v = mTrans.InverseTransformPoint(v);
            CornersPos[i] = v;
        }

        Vector3 Center = Vector3.Lerp(CornersPos[0], CornersPos[2], 0.5f);

        if (mHorizontal)
        {
            // An item stays active only while RespondPos lies strictly inside the corner range
            // widened by one itemSize on each side; items the camera reports as pressed keep their
            // current state.
            float extents = itemSize;
            float ToBeOutValx = CornersPos[0].x - extents;
            float ToBeOutValy = CornersPos[2].x + extents * 1;

            for (int i = 0; i < mChildren.size; i++)
            {
                Transform t = mChildren[i];
                float RespondPos = t.localPosition.x - Center.x;
                if (cullContent)
                {
                    RespondPos += ScrollPanel.clipOffset.x - mTrans.localPosition.x;

                    if (!UICamera.IsPressed(t.gameObject))
                    {
                        NGUITools.SetActive(t.gameObject, (RespondPos > ToBeOutValx && RespondPos < ToBeOutValy), false);
                    }
                }

                // With a Specified transform the pass stops after that item, leaving later items'
                // active state unchanged; with null every item is checked.
                if (Specified == t)
                {
                    break;
                }
            }
        }
        else
        {

            float extents = itemSize;
            float ToBeOutValx = CornersPos[0].y - extents;
            // The vertical window extends one itemSize below the bottom corner and two above the
            // top corner, and unlike the horizontal branch it also culls pressed items.
            float ToBeOutValy = CornersPos[2].y + extents * 2;
            for (int i = 0; i < mChildren.size; i++)
            {
                Transform t = mChildren[i];

                float RespondPos = t.localPosition.y - Center.y;
                if (cullContent)
                {
                    RespondPos += ScrollPanel.clipOffset.y - mTrans.localPosition.y;

                    NGUITools.SetActive(t.gameObject, (RespondPos > ToBeOutValx && RespondPos < ToBeOutValy), false);
                }

                if (Specified == t)
                {
                    break;
                }
            }
        }
    }
}
