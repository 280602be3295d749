/*
 * Serializable progress record for one daily achievement. ProtoMember tags 1 to 9 fix the wire
 * layout, so renumbering a tag breaks reading data written under the old numbers.
 */
using ProtoBuf;

[ProtoContract]
public class UserAchievementDayDataBase : Data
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
	public int lastModify;
	[ProtoMember(6)]
	public int isNew;
	[ProtoMember(7)]
	public int update;
	[ProtoMember(8)]
	public int handBookNew;
	[ProtoMember(9)]
	public int isPop;
	
}
