/*
 * Draws a row of page-indicator sprites from a fixed atlas: an optional left arrow, one sprite per
 * page with a different sprite for the current page, and an optional right arrow. generate
 * destroys all children and rebuilds them under a new parent object. It lays the sprites out from
 * left to right, then shifts the parent according to the pivot. Each page change or depth change
 * triggers a rebuild.
 */
using UnityEngine;

/// <summary>
/// 翻页标签
/// </summary>
[ExecuteInEditMode]
public class UIPageTag : UIComponent {

    public enum Pivot{
        Left,
        Center,
        Right
    }

    [SerializeField]
    private int mCurPageIndex = 0;
    [SerializeField]
    private int mMaxPageNum = 0;
    [SerializeField]
    private Pivot mPivot = Pivot.Center;

    public int paddingHorizon = 0;//标签左右的间距
    
    public bool showArrow = false;//标签是否带有箭头
    public bool generateNow = false;


    public int curPageIndex{
        get {return mCurPageIndex;}
        set{
            // The upper bound is the page count itself; generate then lowers the index to the last
            // page when there is at least one page.
            mCurPageIndex = Mathf.Max(0,Mathf.Min(value,mMaxPageNum));
            generate();
        }
    }

    public int maxPageNum{
        get { return mMaxPageNum;}
    }


    public override UIAtlas atlas
    {
        get {
            UnityEngine.Object asset = Assets.Load("UI/Common/LayoutAtlas",typeof(UIAtlas),Global.AssetBundleUI);
            return asset as UIAtlas;
        }
    }


    protected override void OnDepthChanged()
    {
        base.OnDepthChanged();
        generate();
    }


    /// <summary>
    /// Places the sprite so that its left edge sits at offset. It returns the sprite width plus
    /// padding, which is the offset for the next tag.
    /// </summary>
    int AddTag(UIAtlas atlas,string spriteName,GameObject parent,float offset){
        UISprite tag = NGUITools.AddChild (parent).AddComponent<UISprite>();
        tag.atlas = atlas;
        tag.spriteName = spriteName;
        tag.depth = mDepth;
        tag.MakePixelPerfect();
        tag.transform.localPosition = new Vector3(offset + tag.width * 0.5f,0,0);
        return tag.width + paddingHorizon;
    }

    //根据各种情况 生成tag
    void generate()
    {
        //清空
        Function.DestroyChildren(transform);

        //指针已经到最后
        if (mMaxPageNum > 0 && mCurPageIndex + 1 >= mMaxPageNum)
        {
            mCurPageIndex = mMaxPageNum - 1;
        }

        UIAtlas tagAtlas = atlas;
        GameObject parent = NGUITools.AddChild(gameObject);

        float mWidth = 0;
        if (showArrow)
        {
            mWidth += AddTag(tagAtlas,"yx_fanye_jiantou_1",parent,0);
        }
        for (int i = 0; i < mMaxPageNum; i ++)
        {
            mWidth += AddTag(tagAtlas,mCurPageIndex != i ? "yx_fanye_1" : "yx_fanye_2",parent,mWidth);
        }

        if (showArrow)
        {
            mWidth += AddTag(tagAtlas,"yx_fanye_jiantou_2",parent,mWidth);
        }

        // Removes the trailing padding. For example, three tags 20 wide with padding 5 give
        // 75−5=70, and Center shifts the parent by −35.
        if (mWidth != 0) mWidth -= paddingHorizon;



        switch (mPivot)
        {
            case Pivot.Left:
                parent.transform.localPosition = Vector3.zero;
                break;
            case Pivot.Center:
                parent.transform.localPosition = new Vector3(-mWidth * 0.5f,0,0);
                break;
            case Pivot.Right:
                parent.transform.localPosition = new Vector3(-mWidth,0,0);
                break;
        }
    }

    public void plus()
    {
        // Moves past the last page back to 0.
        if (mCurPageIndex < mMaxPageNum - 1)
        {
            mCurPageIndex ++;
        }
        else
        {
            mCurPageIndex = 0;
        }
        generate();
    }

    public void minus()
    {
        if (mCurPageIndex > 0)
        {
            mCurPageIndex --;
        }
        else
        {
            // The count is one past the last index; generate lowers it to the last page.
            mCurPageIndex = mMaxPageNum;
        }
        generate();
    }

    public void reset()
    {
        mCurPageIndex = 0;
        generate();
    }
}
