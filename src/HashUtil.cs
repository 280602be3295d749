using System;
using System.Collections;

public static class HashUtil {
    // table[key] から値を int 型で取得して value に格納する
    public static bool TryGetValue(Hashtable table, string key, ref int value) {
        if (table.ContainsKey(key)) {
            // A stored float is rounded to even, so 2.5 gives 2.
            value = Convert.ToInt32(table[key]);
            return true;
        }

        return false;
    }

    // table[key] から値を float 型で取得して value に格納する
    public static bool TryGetValue(Hashtable table, string key, ref float value) {
        if (table.ContainsKey(key)) {
            value = Convert.ToSingle(table[key]);
            return true;
        }

        return false;
    }

    // table[key] から値を bool 型で取得して value に格納する
    public static bool TryGetValue(Hashtable table, string key, ref bool value) {
        if (table.ContainsKey(key)) {
            value = Convert.ToBoolean(table[key]);
            return true;
        }

        return false;
    }

    // table[key] から値を string 型で取得して value に格納する
    public static bool TryGetValue(Hashtable table, string key, ref string value) {
        if (table.ContainsKey(key)) {
            value = Convert.ToString(table[key]);
            return true;
        }

        return false;
    }

    // table[key] から値を int 型で取得して value に格納し、変化量を change に格納する
    public static bool TryGetValue(Hashtable table, string key, ref int value, ref int change) {
        if (table.ContainsKey(key)) {
            int t_value = Convert.ToInt32(table[key]);
            change = t_value - value;
            value = t_value;
            return true;
        }

        return false;
    }

    // table[key] から値を float 型で取得して value に格納し、変化量を change に格納する
    public static bool TryGetValue(Hashtable table, string key, ref float value, ref float change) {
        if (table.ContainsKey(key)) {
            float t_value = Convert.ToSingle(table[key]);
            change = t_value - value;
            value = t_value;
            return true;
        }

        return false;
    }
}
