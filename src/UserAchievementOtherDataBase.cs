/*
 * Has the same fields as the day and week records except lastModify and isPop. As a result, tags 5
 * to 7 here carry different fields from the same tags in those classes.
 */
using ProtoBuf;

[ProtoContract]
public class UserAchievementOtherDataBase : Data
{
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int proNum;
	[ProtoMember(3)]
	public int status;
	[ProtoMember(4)]
	public int award;
	[ProtoMember(5)]
	public int isNew;
	[ProtoMember(6)]
	public int update;
	[ProtoMember(7)]
	public int handBookNew;
	
}
