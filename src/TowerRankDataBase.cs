/*
 * Protobuf-net contract for one rank entry: rank, userId, userName, heroId, score and vipLevel.
 */
using ProtoBuf;
[ProtoContract]
public class TowerRankDataBase : Data {
	[ProtoMember(1)]
    public int rank;
	[ProtoMember(2)]
    public int userId;
	[ProtoMember(3)]
    public string userName;
	[ProtoMember(4)]
    public int heroId;
	[ProtoMember(5)]
    public int score;
	[ProtoMember(6)]
    public int vipLevel;
}
