using ProtoBuf;

/// <summary>
/// Progress on one stage. The static stage ids are the guide's first fight and the stages whose
/// pass opens each SubSystem.
/// </summary>
[ProtoContract]
public class UserStageDataBase : Data
{
	public static readonly int STAGE_FIRST_FIGHT			=	10101;
	public static readonly int STAGE_TRIGGER_INST			=	10102;
	public static readonly int STAGE_TRIGGER_BOSS			=	10103;
	public static readonly int STAGE_TRIGGER_BLOOD			=	10104;
	public static readonly int STAGE_TRIGGER_ARENA			=	10105;
	public static readonly int STAGE_TRIGGER_TOWER			=	10106;
	public static readonly int STAGE_TRIGGER_ADVENTURE		=	10107;
	public static readonly int STAGE_TRIGGER_MYSTERY		=	10108;
	public static readonly int STAGE_TRIGGER_CHANGE			=	10109;

	[ProtoMember(1)]
	public int stageId;
	[ProtoMember(2)]
	public int star;
	[ProtoMember(3)]
	public int times;
	[ProtoMember(4)]
	public int lastTime;
	/// <summary>
	/// 1 once the stage has been won.
	/// </summary>
	[ProtoMember(5)]
	public int pass;
}
