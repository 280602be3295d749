/// <summary>
/// Plain container for a treasure event's award, accumulated award, stage and begin and end times,
/// all held as strings.
/// </summary>
public class TreasureData
{
    public string award;
    public string accumulateAward;
    public string stage;
    public string beginTime;
    public string endTime;

    public TreasureData() { }
}
