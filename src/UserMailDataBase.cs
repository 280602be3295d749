/*
 * Serializable mail with a title, content, sender, create and end times, and up to three item
 * attachments. MAX (50) and MAX_ALL (100) are code constants only.
 */
using ProtoBuf;

[ProtoContract]
public class UserMailDataBase : Data
{
	public static readonly int MAX	=	50;
	public static readonly int MAX_ALL	=	100;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string title;
	/// <summary>
	/// The first attachment uses the unsuffixed fields on tags 3–5, and the second and third use _2
	/// and _3 on tags 9–11 and 12–14. Tags 6–8 sit between them, so attachment tags are not
	/// contiguous.
	/// </summary>
	[ProtoMember(3)]
	public int itemType;
	[ProtoMember(4)]
	public int itemId;
	[ProtoMember(5)]
	public int itemNum;
	[ProtoMember(6)]
	public int createTime;
	[ProtoMember(7)]
	public int old;
	[ProtoMember(8)]
	public int isNew;
	[ProtoMember(9)]
	public int itemType_2;
	[ProtoMember(10)]
	public int itemId_2;
	[ProtoMember(11)]
	public int itemNum_2;
	[ProtoMember(12)]
	public int itemType_3;
	[ProtoMember(13)]
	public int itemId_3;
	[ProtoMember(14)]
	public int itemNum_3;
	[ProtoMember(15)]
	public int endTime;
	[ProtoMember(16)]
	public string content;
	[ProtoMember(17)]
	public int senderId;
}
