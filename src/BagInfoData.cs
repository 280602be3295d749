/// <summary>
/// JSON:
///{"BagInfoData":[{"num":10,"price":10}]}
/// </summary>
public class BagInfoData : BagInfoDataBase
{
    public BagInfoData() { }

    /// <summary>
    /// 最大1000个，10个以内每加一个加10钻
    /// </summary>
    /// <param name="curNumber">当前背包数量</param>
    /// <returns></returns>
    public static int GetExpandPrice(int curNumber)
    {
        // Walks the table from key Count down to key 1 and returns the price of the first row
        // whose num is at most curNumber.
        var infoDic = StaticData.Instance.BagInfoDictionary;
        // Keys must run from 1 to Count. For example, rows num 10 and num 20 with curNumber 15
        // return the first row's price; below every num the result is 0.
        for (var i = infoDic.Count; i >= 1; --i)
        {
            if (curNumber >= infoDic[i].num)
            {
                return infoDic[i].price; 
            }
        }
        return 0;
    }
}
