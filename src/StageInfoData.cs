public partial class StageInfoData : StageInfoDataBase {
	
    /// <summary>
    /// Has no ProtoMember tag, so protobuf-net does not serialize it.
    /// </summary>
    public int challengeNum;
}
