/*
 * Base class for a floating HUD number drawn from digit sprites. The constructor stores the value.
 * InitDigTex turns the value's absolute whole part into one sprite per digit under mTrans, using a
 * ten-entry name array. UpdatePosition copies the current position, scale and alpha onto the
 * transform and the sprites. Subclasses override Update, InitHudData and InitHudValueRes to drive
 * the motion. mTrans must be assigned before InitDigTex or UpdatePosition runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HudNumberBase
{
    public HudNumberBase(HudMgr hudBase, float val) {
        mHudBase = hudBase;
        // oldValue takes mValue before it is overwritten, which for a new object is the default 0.
        this.oldValue = mValue;
        mValue = val;
    }

    protected HudMgr mHudBase;
    protected float mValue;
    protected Vector2 mPos = Vector2.zero;
    protected Vector2 mSpeed = Vector2.zero;
    protected Vector2 mNormalSpeed = Vector2.zero;
    protected float mAlpha = 1f;
    protected float mScale = 1f;
    protected bool mEnd = false;
    protected long mHudTime = 0;
    protected float letterSpacing = 0;

    public float Value {
        get { return mValue; }
        set { mValue = value; }
    }

    public bool End {
        get { return mEnd; }
        set { mEnd = value; }
    }

    public long HudTime {
        set { mHudTime = value; }
    }

    public Vector2 Pos {
        get { return mPos; }
    }

    public Transform mTrans;

    public float OldValue {
        set { oldValue = value; }
        get { return oldValue; }
    }
    protected float oldValue = 0;

    protected List<DigTex> valTexList = new List<DigTex>();
    protected class DigTex
    {
        public string name;
        public UISprite tex;
    }

	public virtual void Update(){

	}

    /// <summary>
    /// 更新坐标
    /// </summary>
    protected void UpdatePosition() {
        mTrans.localPosition = mPos;
        mTrans.localScale = Vector3.one * mScale;
        for (int i = 0; i < valTexList.Count; ++i) {
            UISprite tex = valTexList[i].tex;
            tex.alpha = mAlpha;
        }
    }

    private System.Random rand = new System.Random();
    /// <summary>
    /// param isUp 1 up or  -1  down
    /// </summary>
    /// <returns></returns>
    protected Vector2 RandomSpeed(int isUp) {
        // The angle is uniform over [0, π), so x spans -1 to 1, and isUp (1 or -1) sets the sign
        // of y. cos² + sin² is 1, so the vector is already unit length.
        float radian = (float)rand.NextDouble() * Mathf.PI;
        float y = isUp * Mathf.Sin(radian);
        Vector2 x = new Vector2(Mathf.Cos(radian), y);
        x.Normalize();

        return x;
    }
    /// <summary>
    /// 初始化hud类型数据
    /// </summary>
    protected virtual void InitHudData() {
        
    }
    /// <summary>
    /// 初始化资源,继承,根据type加载不同的资源图片
    /// </summary>
    protected virtual void InitHudValueRes() {
        
    }
    /// <summary>
    /// 初始化数字图片
    /// </summary>
    /// <param name="resArr"></param>
    protected void InitDigTex(string[] resArr) {
        // Digits are peeled off from the least significant one; 305 adds sprites for 5, 0 and 3 in
        // that order. The sign is dropped, and a value under 1 adds no sprites.
        int val = (int)Mathf.Abs(mValue);
        int value = 0;
        string name = string.Empty;
        while (val != 0) {
            value = val % 10;//余数
            name = resArr[value];
            AddValTexList(name);
            val /= 10;//得到商,如果是0,表示到最高位了
        }
        //设置坐标
        float totalLenth = 0f;
        //计算每个图片的间隔
        foreach (DigTex dt in valTexList) {
            if (dt.tex != null) {
                totalLenth	+= dt.tex.width + letterSpacing;
            }
        }
        // Each sprite's width and spacing are subtracted before it is placed, with a right pivot.
        // For example, two 20-wide digits with no spacing start from 20 and land at 0 and -20,
        // with the lowest digit rightmost.
        float xx = totalLenth / 2.0f;
        //设置两边
        for (int i = 0; i < valTexList.Count; ++i) {
            UISprite tex = valTexList[i].tex;
            xx -= tex.width + letterSpacing;
            tex.transform.localPosition = 
                new Vector3(xx, 0, 0);
            tex.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 是个图片加入
    /// </summary>
    /// <param name="name"></param>
    protected void AddValTexList(string name) {
        DigTex data = new DigTex();
        data.name = name;
        // Each digit is a new GameObject named after its sprite, drawn from mHudBase's atlas,
        // parented to mTrans and sized pixel-perfect.
        UISprite tex = (new GameObject (name)).AddComponent<UISprite> ();
        tex.atlas		=	mHudBase.atlas;
        tex.spriteName	=	name;
        tex.rawPivot	=	UIWidget.Pivot.Right;
        tex.transform.parent = mTrans;
        tex.MakePixelPerfect ();
        data.tex = tex;
        valTexList.Add(data);
    }
}	
