/// <summary>
/// 文字列に関する拡張機能
/// </summary>
public static class StringUtil {
    /// <summary>
    /// 文字列の置換
    /// </summary>
    /// <param name="str">置換する文字列</param>
    /// <param name="values">置換に使用する値</param>
    /// <returns>置換された文字列</returns>
    public static string Substitution(string str, params object[] values) {
        var res = str;
        // Runs from the last index so that %1 cannot replace the start of %10 or higher.
        for (int i = values.Length - 1; i >= 0; --i) {
            res = res.Replace("%" + (i + 1), values[i].ToString());
        }
        return res;
    }
}
