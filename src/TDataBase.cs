/*
 * Protobuf-net contract of 25 tagged fields mixing ints with four strings: name, icon, userSign
 * and cas. Time values such as registerTime, lastLoginTime and lastPayTime are stored as ints.
 */
using ProtoBuf;
[ProtoContract]
public class TDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string icon;
	[ProtoMember(4)]
    public int gold;
	[ProtoMember(5)]
    public int cash;
	[ProtoMember(6)]
    public int registerTime;
	[ProtoMember(7)]
    public string userSign;
	[ProtoMember(8)]
    public int lastLoginTime;
	[ProtoMember(9)]
    public int increaseId;
	[ProtoMember(10)]
    public int fightPower;
	[ProtoMember(11)]
    public int energy;
	[ProtoMember(12)]
    public int maxEnergy;
	[ProtoMember(13)]
    public int lastModify;
	[ProtoMember(14)]
    public int newMailNumber;
	[ProtoMember(15)]
    public int lastPayTime;
	[ProtoMember(16)]
    public int consume;
	[ProtoMember(17)]
    public int serverId;
	[ProtoMember(18)]
    public string cas;
	[ProtoMember(19)]
    public int runStage;
	[ProtoMember(20)]
    public int stageFormationId;
	/// <summary>
	/// Protobuf-net matches this field by tag 21, not by its name, so renaming it would not change
	/// the serialized data, but changing the tag would.
	/// </summary>
	[ProtoMember(21)]
    public int towerForamtionId;
	[ProtoMember(22)]
    public int godshipLevel;
	[ProtoMember(23)]
    public int spiritNum;
	[ProtoMember(24)]
    public int badge;
	[ProtoMember(25)]
    public int friendShip;
}
