/*
 * Protobuf-net contract for a level row; its godship floats run ap, ac, sp, sc, hp in tags 3 to 7,
 * which differs from the order in the hero contract.
 */
using ProtoBuf;
[ProtoContract]
public class LevelInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int exp;
	[ProtoMember(3)]
    public float apGodship;
	[ProtoMember(4)]
    public float acGodship;
	[ProtoMember(5)]
    public float spGodship;
	[ProtoMember(6)]
    public float scGodship;
	[ProtoMember(7)]
    public float hpGodship;
	[ProtoMember(8)]
    public int spirit;
	[ProtoMember(9)]
    public int chestId;
}
