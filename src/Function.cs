/*
 * Static helpers for a Unity game with an NGUI interface. They cover mouse and touch input,
 * finding and re-parenting transforms, cloning prefabs under a parent, building NGUI sprites and
 * digit strings from an atlas, changing shaders and alpha, probability rolls, parsing and
 * splitting strings, and time formatting. The methods share no state and can be called in any
 * order. One convention runs through them: an object counts as greyed when its local z is 1 and
 * normal when it is 0. The sprite builders load their atlas through Assets.Load with the UI bundle
 * held in Global.AssetBundleUI.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Runtime;

public class Function
{
   
    public Function()
    {
    }

    /// <summary>
    /// Moves the origin from the screen corner to the screen centre and flips the y direction.
    /// Example: on an 800x600 screen, (100, 50) becomes (100-400, 300-50) = (-300, 250). The screen
    /// sizes are divided as ints, so an odd width of 801 gives a half-width of 400.
    /// </summary>
    public static Vector2 CalculateCenter(float x,float y)
    {
        return new Vector2(x - Screen.width/ 2, Screen.height / 2 - y);
    }
    
    /// <summary>
    /// True in the frame the left mouse button goes down, or when exactly one touch is present and
    /// it has just begun. A second finger landing with a first one already down gives false.
    /// </summary>
    public static bool TouchBegin()
    {
        if (Input.GetMouseButtonDown(0))
        {
            return true;
        }
        
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
               return true;
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// A mouse release always counts. For touch, it returns true only when at least one touch
    /// exists and every touch is in the Ended phase. One finger still held makes it false, and no
    /// touches at all also gives false.
    /// </summary>
    public static bool TouchEnd()
    {
        if (Input.GetMouseButtonUp(0))
        {
            return true;
        }
        
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount;i++)
            {
                if (Input.GetTouch(i).phase != TouchPhase.Ended)
                {
                    return false;
                }
            }
            
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Returns false straight away when the NGUI UI camera ray at the mouse position hits
    /// something, so drags over the UI are ignored. Otherwise it returns true only for a single
    /// touch in the Moved phase; a mouse drag never returns true here.
    /// </summary>
    public static bool TouchIng()
    {
        RaycastHit hit = new RaycastHit();
        bool isSensing = UICamera.Raycast(Input.mousePosition, out hit);
        if (isSensing)
        {
            return false;
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// 查找子节点
    /// </summary>
    /// <param name="name">子节点名称</param>
    /// <returns></returns>
    public static Transform GetChindrenTransform(string name, Transform t)
    {
        // Checks every direct child first, then recurses into each child in order. A direct child
        // named `name` therefore wins over a deeper match, and the first child's whole subtree is
        // searched before the second's. The root t itself is never compared. Returns null when
        // nothing matches.
        for (int i = 0,count=t.childCount; i < count; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.name == name)
            {
                return child;
            }
        }
        
        for (int i = 0, count = t.childCount; i < count; i++)
        {
            Transform child = t.GetChild(i);
            Transform result = GetChindrenTransform(name, child);
            if (result != null)
            {
                return result;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 动态移动资源到另一窗口下(用于将动态加载的窗口下有相对坐标的物体移动到另一个窗口下)
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="transform">要到的窗口</param>
    /// <returns></returns>
    public static GameObject MoveActorChindren(GameObject obj, Transform transform)
    {
        // A null obj is returned as null without any change. Otherwise obj must already have a
        // parent, because that parent's localScale is read and copied onto the destination
        // transform before obj is moved under it.
        if (obj != null)
        {
            Transform objtran = obj.transform.parent;
            transform.localScale = objtran.localScale;
            // The parent setter keeps the world pose, so the local scale, rotation and position
            // are reset afterwards to put obj exactly at the new parent's origin.
            obj.transform.parent = transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            obj.transform.localPosition = Vector3.zero;
            obj.name = obj.name;
        }
        
        return obj;
    }

    /// <summary>
    /// 实例化模型到当前窗口下（用于实例化默认原始scale比例为1的物体到当前窗口下）
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static GameObject InstantiateChindren(GameObject obj, Transform transform)
    {
        // The clone is parented first and its local values are reset after. Because the parent
        // setter keeps world space, resetting in this order is what puts the clone at the parent's
        // origin with scale 1.
        GameObject go = Object.Instantiate(obj) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        go.transform.localPosition = Vector3.zero;
        // Instantiate appends "(Clone)" to the name; this restores the source object's name.
        go.name = obj.name;
        return go;
    }

    /// <summary>
    /// 实例化模型到当前窗口下（用于实例化带有原有属性的相对坐标到窗口下）
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static GameObject InstantiateChindrenPerfab(GameObject obj, Transform transform)
    {
        // Copies the prefab's own local scale, rotation and position onto the clone, so it sits
        // under the new parent the way the prefab sat under its own.
        GameObject go = Object.Instantiate(obj) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = obj.transform.localScale;
        go.transform.localRotation = obj.transform.localRotation;
        go.transform.localPosition = obj.transform.localPosition;
        go.name = obj.name;
        return go;
    }

    /// <summary>
    /// 实例化模型到当前窗口下（用于实例化带有原有属性的相对坐标到窗口下）
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static GameObject InstantiateChindrenPerfab(GameObject obj, Transform transform, Vector3 position)
    {
        // Keeps the prefab's rotation, forces scale to 1 and places the clone at the given local
        // position.
        GameObject go = Object.Instantiate(obj) as GameObject;
        go.transform.parent = transform;
        go.transform.localRotation = obj.transform.localRotation;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = position;
        go.name = obj.name;
        return go;
    }

    /// <summary>
    /// 播放粒子特效
    /// </summary>
    /// <param name="go"></param>
    public static void SetParticlePlay(GameObject go)
    {
        // Play(true) also starts nested systems. GetComponentsInChildren includes the root
        // object's own components, so systems on the root receive Play from both loops.
        ParticleSystem[] ps = go.transform.GetComponents<ParticleSystem>();
        
        foreach (ParticleSystem p in ps)
        {
            p.Play(true);
        }
        
        ps = go.transform.GetComponentsInChildren<ParticleSystem>();
        
        foreach (ParticleSystem p in ps)
        {
            p.Play(true);
        }
    }
    
    /// <summary>
    /// 随机数进行概率确认
    /// </summary>
    /// <param name="count">概率区间（如：0.001）</param>
    /// <returns></returns>
    public static bool MYRandom(float count)
    {
        // count is on a 0–10000 scale and is compared with a uniform roll in that range. Example:
        // 2500 succeeds about 25% of the time. A count of 0 never succeeds, and a count above
        // 10000 always does.
        float number = UnityEngine.Random.Range(0f, 10000f);
        if (count > number)
        {
            return true;
        }   
        return false;
    }
    
    /// <summary>
    /// Turns the 0–10000 scale into a 0–1 fraction, for example 2500 becomes 0.25. This matches the
    /// input that FloatRandom expects.
    /// </summary>
    public static float  ConvertToPercentage(float tenThousand)
    {
        return tenThousand / 10000f;
    }
    
    /// <summary>
    /// 随机数进行概率确认
    /// </summary>
    /// <param name="count">概率区间（如：0.001）</param>
    /// <returns></returns>
    public static bool FloatRandom(float count)
    {
        // count is a 0–1 probability compared with a roll in [0,1]. A count of 0.25 succeeds about
        // a quarter of the time, a count of 0 or below never succeeds, and a count above 1 always
        // does.
        float number = UnityEngine.Random.Range(0f, 1f);
        if (count > number)
        {
            return true;
        }   
        return false;
    }

    /// <summary>
    /// 获取哈希表Int数值
    /// </summary>
    /// <param name="key">键值，数据库字段名称</param>
    /// <returns>返回整数</returns>
    public static int SetHashtableValue(int val, Hashtable data, string key)
    {
        // Returns the stored value when the key is present and `val` otherwise. The stored value
        // must be a boxed int; a boxed long or double fails the unboxing cast.
        if (data.ContainsKey(key))
        {
            return (int)data[key];
        }
        return val;
    }

    /// <summary>
    /// 获取哈希表String数值
    /// </summary>
    /// <param name="key">键值，数据库字段名称</param>
    /// <returns>返回字符串</returns>
    public static string SetHashtableValue(string val, Hashtable data, string key)
    {
        // A stored null is returned as null, while a stored value that is not a string fails the
        // cast. A missing key returns the default `val`.
        if (data.ContainsKey(key))
        {
            return (string)data[key];
        }
        return val;
    }
    
    /// <summary>
    /// 设置置灰(目前适用成就，单项挑战，了解)
    /// </summary>
    /// <param name="t"></param>
    public static void SetGary(Transform t, bool isGary)
    {
        // The grey state is encoded only in local z (1 means grey, 0 means normal); x and y are
        // kept as they are.
        if (isGary)
        {
            t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, 1);
        }
        else
        {
            t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Always sets the greyed state, z = 1.
    /// </summary>
    public static void SetGary(Transform t)
    {
        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, 1);
    }

    /// <summary>
    /// 判断在Resources中是否存在指定的资源
    /// </summary>
    /// <param name="path">Resources路径下对应的相对路径</param>
    /// <returns>存在返回true,不存在返回false</returns>
    public static bool ResourceExists(string path)
    {
        // Resources.Load takes paths without extensions, so "Icons/a.png" is looked up as
        // "Icons/a". The check works by actually loading the asset. On a miss it logs the path it
        // expected under the project's Resources folder.
        if (Resources.Load(Path.ChangeExtension(path, null)) != null)
        {
            return true;
        }
        Debug.Log(Application.dataPath + "/Resources/" + path);
        return false;
    }

    /// <summary>
    /// 创建图片
    /// </summary>
    /// <param name="atlasUrl"></param>
    /// <param name="name"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static GameObject CreateSprite(string atlasUrl, string name, Transform transform)
    {
        // MakePixelPerfect sizes the new sprite to its pixel size in the atlas.
        UIAtlas uiAtlas = Assets.Load(atlasUrl, typeof(UIAtlas), Global.AssetBundleUI) as UIAtlas;
        UISprite Myspray = NGUITools.AddSprite(transform.gameObject, uiAtlas, name);
        Myspray.MakePixelPerfect();
        return Myspray.gameObject;
    }

    /// <summary>
    /// 创建数字图片
    /// </summary>
    /// <param name="atlasUrl"></param>
    /// <param name="name"></param>
    /// <param name="sName">符号名称</param>
    /// <param name="number"></param>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static GameObject CreateNumberSprite(string atlasUrl, string name, string sName, int number, Transform transform)
    {
        // Lays out a leading symbol sprite and then one sprite per decimal digit in a row under a
        // new child. Sprite names are name + sName and name + each digit. Example: name "n", sName
        // "x", number 305 gives "nx", "n3", "n0", "n5". With a symbol width of 20 and digits 16
        // wide, the digits are shifted by 20, 36 and 52. A null atlas is only logged and the
        // layout continues.
        UIAtlas uiAtlas = Assets.Load(atlasUrl, typeof(UIAtlas), Global.AssetBundleUI) as UIAtlas;
        if (uiAtlas == null)
        {
            Debug.LogError(atlasUrl);
        }
        
        GameObject prefabgo = NGUITools.AddChild(transform.gameObject);
        prefabgo.name = name;
        prefabgo.transform.localPosition = new Vector3(0, 0, 0);
        // For a negative number the digit string starts with '-', so a sprite named name + "-" is
        // requested.
        string nums = number + string.Empty;
        char[] numstrs = nums.ToCharArray();
        float offsetX = 0;
        UISprite sprite = null;
        sprite = NGUITools.AddSprite(prefabgo, uiAtlas, name + sName);
        
        sprite.MakePixelPerfect();
        offsetX += sprite.width;
        
        foreach (var item in numstrs)
        {
            sprite = NGUITools.AddSprite(prefabgo, uiAtlas, name + item);
            sprite.MakePixelPerfect();
            // Shifts each digit right by the total width of the sprites before it and sets its z
            // to 0.
            sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x + offsetX, sprite.transform.localPosition.y, 0);
            offsetX += sprite.width;
        }
        
        return prefabgo;
    }

    /// <summary>
    /// 改变模型shader
    /// </summary>
    public static void ChangerModlShader(string shaderName, Transform transform, bool isContainChindren)
    {
        // Shader.Find returns null for a shader that is not found, and every renderer is then
        // given that null.
        Shader _Shader = Shader.Find(shaderName); //shader指定选择到规则下的shader  
        // With isContainChindren set, the search includes all descendants; otherwise it covers
        // only renderers on this object.
        Renderer[] rens = isContainChindren ? transform.GetComponentsInChildren<Renderer>() : transform.GetComponents<Renderer>();// 获取模型下所有渲染器
        foreach (Renderer r in rens)
        {
            // Reading .material gives each renderer its own material instance, so shared materials
            // stay unchanged.
            r.material.shader = _Shader;
        }
    }

    /// <summary>
    /// 设置模型透明度(包含子物体)
    /// </summary>
    /// <param name="go"></param>
    /// <param name="a"></param>
    public static void SetActorAlpha(GameObject go, float a)
    {
        // Skinned meshes get a fixed grey of 170/255 (about 0.667) on every channel. Below alpha 1
        // they switch to the "Outline_Alpha" shader; at 1 or above they use "Outline" with alpha
        // clamped to 1. Plain mesh renderers keep their RGB and take `a` unclamped.
        SkinnedMeshRenderer[] meshs = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        
        foreach (SkinnedMeshRenderer s in meshs)
        {
            float color = 170 / 255f;
            Color _color = new Color(color, color, color, 1);
            if (a < 1)
            {
                _color.a = a;
                // The shader is loaded from Resources again on every loop iteration.
                s.material.shader = Resources.Load("Outline_Alpha", typeof(Shader)) as Shader;
            }
            else
            {
                _color.a = 1;
                s.material.shader = Resources.Load("Outline", typeof(Shader)) as Shader;   
            }
            
            s.material.color = _color;
        }
        
        MeshRenderer[] meshRenderers = go.GetComponentsInChildren<MeshRenderer>();
        
        foreach (MeshRenderer s in meshRenderers)
        {
            Color _color = s.material.color;
            _color.a = a;
            s.material.color = _color;
        }
    }

    public static int[] StringArrayToIntArray(string[] stringarray)
    {
        // int.Parse throws a FormatException on an empty or non-numeric entry, so one bad element
        // fails the whole array.
        int[] array = new int[stringarray.Length];
        for (int i = 0; i < stringarray.Length; i++)
        {
            array[i] = int.Parse(stringarray[i]);
        }
        return array;
    }

    public static float[] StringArrayToFloatArray(string[] stringarray)
    {
        // float.Parse uses the current culture, so the decimal separator it accepts depends on the
        // device locale.
        float[] array = new float[stringarray.Length];
        for (int i = 0; i < stringarray.Length; i++)
        {
            array[i] = float.Parse(stringarray[i]);
        }
        return array;
    }

    /// <summary>
    /// 销毁控件下所有子对象
    /// </summary>
    /// <param name="obj"></param>
    public static void DestroyChildren(Transform transform)
    {
        // A null transform does nothing.
        if (transform != null)
        {
            GameObject go;
            // Loops backwards because DestroyImmediate removes the child at once, which shifts
            // indices and lowers childCount.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Transform child = transform.GetChild(i);
                if (child != null && child.gameObject != null)
                {
                    go = child.gameObject;
                    Object.DestroyImmediate(go);
                }
            }
        }
    }

    /// <summary>
    /// 根据标签拆分字符串 
    /// </summary>
    /// <param name="str">A string.</param>
    /// <param name="separator">分割符</param>
    /// <param name="separators">分割符</param>
    /// <type ToolTip="System.StringSplitOptions.RemoveEmptyEntries In .NET 2.0, you can choose whether to include in the return any substrings that match a delimiter."></type>
    public static ArrayList Split(string str, string separator, params string[] separators)
    {
        // Splits by `separator` and drops empty pieces. Each later separator replaces every string
        // in the innermost lists with an ArrayList of its pieces, adding one level of nesting per
        // separator. Example: "1,2;3,4" with ";" then "," gives [[1,2],[3,4]]. With no extra
        // separators the result is a flat list of strings.
        ArrayList arrayList = new ArrayList(str.Split(new string[] { separator }, System.StringSplitOptions.RemoveEmptyEntries));
        if (separators.Length > 0)
        {
            List<ArrayList> arrayLists = new List<ArrayList>();
            arrayLists.Add(arrayList);
            foreach (string seps in separators)
            {
                // count is taken before the pass, so lists added during this pass are only split
                // by the next separator.
                for (int i = 0, count = arrayLists.Count; i < count; i++)
                {
                    ArrayList tempList = arrayLists[i];
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        ArrayList allLenList = new ArrayList(((string)tempList[j]).Split(new string[] { seps }, System.StringSplitOptions.RemoveEmptyEntries));
                        tempList[j] = allLenList;
                        // The first new sublist takes over slot i and the others are appended.
                        // After each pass, arrayLists therefore tracks only the deepest lists,
                        // which the next separator splits.
                        if (j == 0)
                        {
                            arrayLists[i] = allLenList;
                        }
                        else
                        {
                            arrayLists.Add(allLenList);
                        }
                    }
                }
            }
        }
        return arrayList;
    }

    /// <summary>
    /// 置灰
    /// </summary>
    /// <param name="go"></param>
    /// <param name="position"></param>
    public static void SetGray(GameObject go, bool isGray)
    {
        // Same z convention as SetGary; a null go is ignored.
        if (go != null)
        {
            Vector3 pos = go.transform.localPosition;
            pos.z = isGray ? 1 : 0;
            go.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// 设置物体怕x坐标
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="position"></param>
    public static void SetPostionX(Transform trans, float x)
    {
        // Changes the world-space position; y and z stay as they are.
        Vector3 pos = trans.position;
        trans.position = new Vector3(x, pos.y, pos.z);
    }

    /// <summary>
    /// 设置物体怕y坐标
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="position"></param>
    public static void SetPostionY(Transform trans, float y)
    {
        Vector3 pos = trans.position;
        trans.position = new Vector3(pos.x, y, pos.z);
    }

    /// <summary>
    /// 设置物体的相对x坐标
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="position"></param>
    public static void SetLocalPostionX(Transform trans, float x)
    {
        // Changes local position relative to the parent, unlike the world-space setters above.
        Vector3 pos = trans.localPosition;
        trans.localPosition = new Vector3(x, pos.y, pos.z);
    }

    /// <summary>
    /// 设置物体的相对y坐标
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="y"></param>
    public static void SetLocalPostionY(Transform trans, float y)
    {
        Vector3 pos = trans.localPosition;
        trans.localPosition = new Vector3(pos.x, y, pos.z);
    }

    /// <summary>
    /// 设置物体的相对z坐标
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="z"></param>
    public static void SetLocalPostionZ(Transform trans, float z)
    {
        Vector3 pos = trans.localPosition;
        trans.localPosition = new Vector3(pos.x, pos.y, z);
    }

    /// <summary>
    /// 将秒转换成时分秒
    /// </summary>
    /// <param name="sec"></param>
    /// <returns></returns>
    public static string FormatTime(int sec)
    {
        // Example: 3725 becomes hour 1, min 2, sec 5, printed as "01:02:05". Hours do not wrap at
        // 24, so 90000 gives "25:00:00", and values from 100 up print three digits.
        int hour = sec / 3600;
        int min = (sec - hour * 3600) / 60;
        int second = sec - hour * 3600 - min * 60;
        string str_hour = hour < 10 ? "0" + hour : hour.ToString();
        string str_min = min < 10 ? "0" + min : min.ToString();
        string str_sec = second < 10 ? "0" + second : second.ToString();
        return str_hour + ":" + str_min + ":" + str_sec;
    }
}
