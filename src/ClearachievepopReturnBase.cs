/*
 * Protobuf-net reply with server time, result code and text, two mail counts, and announ and
 * loopAnnoun at tags 6 and 7.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ClearachievepopReturnBase : Data
{ 
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	[ProtoMember(6)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(4)]
	public int newMailNumber;
	[ProtoMember(5)]
	public int newFSMailNumber;
	[ProtoMember(7)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
}
