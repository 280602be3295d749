/*
 * Serializable per-stage instance record with times, lastTime and a pass int. MAX_INST_EXP
 * (1500000) is a code constant only.
 */
using ProtoBuf;

[ProtoContract]
public class UserInstDataBase : Data
{
	public static readonly int MAX_INST_EXP	=	1500000;
	
	[ProtoMember(1)]
	public int stageId;
	[ProtoMember(2)]
	public int times;
	[ProtoMember(3)]
	public int lastTime;
	[ProtoMember(4)]
	public int pass;
}
