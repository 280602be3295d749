/*
 * Protobuf-net contract for an attack effect row with fifteen tagged fields mixing ints and
 * floats. The int fields rangeId, repelId and buffId sit alongside the bullet, damage and buff
 * settings.
 */
using ProtoBuf;
[ProtoContract]
public class SkillAttackEffectInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int hurtType;
	[ProtoMember(3)]
    public int element;
	[ProtoMember(4)]
    public int rangeId;
	[ProtoMember(5)]
    public float bulletSpeed;
	[ProtoMember(6)]
    public int bulletHitType;
	[ProtoMember(7)]
    public int bulletRange;
	[ProtoMember(8)]
    public float bulletAngle;
	[ProtoMember(9)]
    public float damageMuti;
	[ProtoMember(10)]
    public int damagePlus;
	[ProtoMember(11)]
    public int maxDamage;
	[ProtoMember(12)]
    public int repelId;
	[ProtoMember(13)]
    public float buffOdds;
	[ProtoMember(14)]
    public int buffId;
	[ProtoMember(15)]
    public int buffTarget;
}
