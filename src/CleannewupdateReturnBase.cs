/*
 * Reply with result code and text, server time, two mail counts and two announcement lists, where
 * announ uses tag 6 and loopAnnoun tag 7.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class CleannewupdateReturnBase : Data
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
