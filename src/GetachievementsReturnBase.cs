/*
 * Protobuf-net reply with server time, result code and text, a mail count, and three achievement
 * lists at tags 5 to 7, without the announcement fields.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetachievementsReturnBase : Data
{ 
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	[ProtoMember(4)]
	public int newMailNumber;
	[ProtoMember(5)]
	public List<UserAchievementDayDataBase> achievementDay = new List<UserAchievementDayDataBase>();
	[ProtoMember(6)]
	public List<UserAchievementWeekDataBase> achievementWeek = new List<UserAchievementWeekDataBase>();
	[ProtoMember(7)]
	public List<UserAchievementOtherDataBase> achievementOther = new List<UserAchievementOtherDataBase>();
}
