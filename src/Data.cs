/*
 * Base class for configuration and user records. Its static helpers copy every public instance
 * field from a source object into a new or existing instance, then call the InitData hook.
 * CreateList and ListToDic apply that copy to every element of a sequence, and ListToDic keys each
 * copy by a named field of its source. ToString dumps objects, lists and nested records by
 * reflection, one field per line.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using System.Reflection;
using System.Collections;

public class Data
{
	public Data root;

    public Data() { }

    /// <summary>
    /// CopyValue calls this after all fields are copied, so an override can derive values from
    /// them.
    /// </summary>
    protected virtual void InitData()
    {
    }

    public void SetData(object data)
    {
        CopyValue(data, this);
    }

    public static string ToString(object data)
    {
        string str = string.Empty;
        // Arrays implement IList, so the cast in the loop succeeds for both cases.
        if (data is IList || data is Array)
        {
            str += "[";
            foreach (object obj in data as IList)
            {
                str = str + ToString(obj) + "\n";
            }
            str += "]";
        }
        else if (data is Data)
        {
            Type t = data.GetType();
            // GetFields returns only public fields, inherited ones included, and each becomes a
            // "name:value" line.
            FieldInfo[] infos = t.GetFields();
            foreach (FieldInfo field in infos)
            {
                object ins = field.GetValue(data);
                str += field.Name + ":" + ToString(ins) + "\n";
            }
        }
        else
        {
            // Null stays null, and concatenating it in the callers above adds nothing.
            str = data == null ? null : data.ToString();
        }
        return str;
    }

    public static void CopyValue(object source, object target)
    {
        // Fields are read from the source's type, so the target must be of that type or derived
        // from it; otherwise SetValue throws. For example, an AdventureInfoDataBase source can
        // fill an AdventureInfoData target.
        var fieldInfos = source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        foreach (var fieldInfo in fieldInfos)
        {
            fieldInfo.SetValue(target, fieldInfo.GetValue(source));
        }
        if (target is Data)
            (target as Data).InitData();
    }

    public static T CreateObject<T>(object source)
    {
        // T needs a public parameterless constructor.
        T t = Activator.CreateInstance<T>();
        Data.CopyValue(source, t);
        return t;
    }

    public static List<T> CreateList<T>(IEnumerable sourceList)
    {
        List<T> list = new List<T>();

        Type type = null;
        foreach (var item in sourceList)
        {
            if (type == null)
                type = item.GetType();

            list.Add(CreateObject<T>(item));
        }
        return list;
    }

    public static Dictionary<object, T> ListToDic<T>(IEnumerable sourceList, string fieldId = "id")
    {
        Dictionary<object, T> dic = new Dictionary<object,T>();
        Type type = null;
        FieldInfo field = null;
        foreach (var item in sourceList)
        {
            if (type == null)
            {
                type = item.GetType();
                // The key field is looked up once, from the first item's type. An empty sequence
                // returns an empty dictionary.
                field = type.GetField(fieldId);
            }
            
            T newItem = CreateObject<T>(item);
            object id = field.GetValue(item);

            // Dictionary.Add throws on a repeated key, so two items with the same id stop the
            // build.
            dic.Add(id, newItem);
        }
        return dic;
    }
}
