/*
 * Protobuf-net contract holding four string pSkill slots and a sprintAnim string; isMelee is
 * stored as an int, not a bool.
 */
using ProtoBuf;
[ProtoContract]
public class ModelMovieInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string pSkill1;
	[ProtoMember(3)]
    public string pSkill2;
	[ProtoMember(4)]
    public string pSkill3;
	[ProtoMember(5)]
    public string pSkill4;
	[ProtoMember(6)]
    public int isMelee;
	[ProtoMember(7)]
    public string sprintAnim;
}
