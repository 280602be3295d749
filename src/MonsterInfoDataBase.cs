/*
 * Protobuf-net contract for a monster row of 37 tagged fields. Unlike the hero contract, its stats
 * are ints, and it carries eight pSkillId slots, the exp, gold, spirit, score and chestId fields,
 * and a float dropOdds. MonsterInfoData adds nothing, so this class fixes the serialized layout.
 */
using ProtoBuf;
[ProtoContract]
public class MonsterInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string icon;
	[ProtoMember(4)]
    public string image;
	[ProtoMember(5)]
    public int star;
	[ProtoMember(6)]
    public int level;
	[ProtoMember(7)]
    public int type;
	[ProtoMember(8)]
    public int element;
	[ProtoMember(9)]
    public int hp;
	[ProtoMember(10)]
    public int ap;
	[ProtoMember(11)]
    public int ac;
	[ProtoMember(12)]
    public int sp;
	[ProtoMember(13)]
    public int sc;
	[ProtoMember(14)]
    public int hit;
	[ProtoMember(15)]
    public int dodge;
	[ProtoMember(16)]
    public int crit;
	[ProtoMember(17)]
    public int antiCrit;
	[ProtoMember(18)]
    public int uSkillId;
	[ProtoMember(19)]
    public int aSkillId;
	/// <summary>
	/// The pSkillId slots occupy consecutive tags 20 to 27, so adding a ninth slot needs a new
	/// unused tag rather than renumbering the fields after it.
	/// </summary>
	[ProtoMember(20)]
    public int pSkillId1;
	[ProtoMember(21)]
    public int pSkillId2;
	[ProtoMember(22)]
    public int pSkillId3;
	[ProtoMember(23)]
    public int pSkillId4;
	[ProtoMember(24)]
    public int pSkillId5;
	[ProtoMember(25)]
    public int pSkillId6;
	[ProtoMember(26)]
    public int pSkillId7;
	[ProtoMember(27)]
    public int pSkillId8;
	[ProtoMember(28)]
    public int guardRange;
	[ProtoMember(29)]
    public int speed;
	[ProtoMember(30)]
    public int mockValue;
	[ProtoMember(31)]
    public int musou;
	[ProtoMember(32)]
    public int exp;
	[ProtoMember(33)]
    public int gold;
	[ProtoMember(34)]
    public int spirit;
	[ProtoMember(35)]
    public int score;
	[ProtoMember(36)]
    public int chestId;
	[ProtoMember(37)]
    public float dropOdds;
}
