/*
 * Protobuf-net contract pairing two monsterNum values with two frenzyBuff values, tagged
 * alternately from 3 to 6.
 */
using ProtoBuf;
[ProtoContract]
public class MonsterFrenzyInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int type;
	[ProtoMember(3)]
    public int monsterNum1;
	[ProtoMember(4)]
    public int frenzyBuff1;
	[ProtoMember(5)]
    public int monsterNum2;
	[ProtoMember(6)]
    public int frenzyBuff2;
}
