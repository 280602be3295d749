/*
 * Protobuf-net contract for an activity notice, holding its times and texts as strings under field
 * numbers 1 to 5.
 */
using UnityEngine;
using ProtoBuf;
[ProtoContract]
public class ActivityNoticeData {
	[ProtoMember(1)]
	public string startTime;
	[ProtoMember(2)]
	public string endTime;
	[ProtoMember(3)]
	public string title_1;
	[ProtoMember(4)]
	public string title_2;
	[ProtoMember(5)]
	public string content;
}
