
public partial class PushInfoData : PushInfoDataBase
{
    /// <summary>
    /// For type 2, returns the integer before typeVar's first colon, so "8:30" gives 8; any other
    /// type gives 0.
    /// </summary>
    public int alertTime()
    {
        if (type == 2)
            return int.Parse(typeVar.Split(':')[0]);
        return 0;
    }
}
