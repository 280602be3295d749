/*
 * Defines a protobuf-net contract made of 47 lists, one per InfoDataBase element type, at tags 1
 * to 47 in declaration order with no gaps. Every list starts empty, so a tag missing from the
 * payload leaves its list empty rather than null. Unlike the other reply contracts here, it has no
 * serverTime, ret or retmsg fields, so tag 1 is a list.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetconstinfoReturnBase : Data
{

		/// <summary>
		/// protobuf-net merges repeated fields into the existing list. Deserializing into an
		/// instance that already holds entries appends to them instead of replacing them.
		/// </summary>
		[ProtoMember(1)]
		public List<AdventureInfoDataBase> AdventureInfo = new List<AdventureInfoDataBase>();

		[ProtoMember(2)]
		public List<AchievementInfoDataBase> AchievementInfo = new List<AchievementInfoDataBase>();

		[ProtoMember(3)]
		public List<AwardInfoDataBase> AwardInfo = new List<AwardInfoDataBase>();

		[ProtoMember(4)]
		public List<BossInfoDataBase> BossInfo = new List<BossInfoDataBase>();

		[ProtoMember(5)]
		public List<BuffEffectInfoDataBase> BuffEffectInfo = new List<BuffEffectInfoDataBase>();

		[ProtoMember(6)]
		public List<BuffInfoDataBase> BuffInfo = new List<BuffInfoDataBase>();

		[ProtoMember(7)]
		public List<ChapterInfoDataBase> ChapterInfo = new List<ChapterInfoDataBase>();

		[ProtoMember(8)]
		public List<ChestInfoDataBase> ChestInfo = new List<ChestInfoDataBase>();

		/// <summary>
		/// Each entry is written as its own length-prefixed sub-message under this tag, and the
		/// list keeps its order when read back.
		/// </summary>
		[ProtoMember(9)]
		public List<CostInfoDataBase> CostInfo = new List<CostInfoDataBase>();

		[ProtoMember(10)]
		public List<DropGroupInfoDataBase> DropGroupInfo = new List<DropGroupInfoDataBase>();

		[ProtoMember(11)]
		public List<EquipInfoDataBase> EquipInfo = new List<EquipInfoDataBase>();

		[ProtoMember(12)]
		public List<GoodsInfoDataBase> GoodsInfo = new List<GoodsInfoDataBase>();

		[ProtoMember(13)]
		public List<HeroGroupInfoDataBase> HeroGroupInfo = new List<HeroGroupInfoDataBase>();

		[ProtoMember(14)]
		public List<HeroInfoDataBase> HeroInfo = new List<HeroInfoDataBase>();

		[ProtoMember(15)]
		public List<HeroRelationshipInfoDataBase> HeroRelationshipInfo = new List<HeroRelationshipInfoDataBase>();

		[ProtoMember(16)]
		public List<InstTimeInfoDataBase> InstTimeInfo = new List<InstTimeInfoDataBase>();

		[ProtoMember(17)]
		public List<LevelInfoDataBase> LevelInfo = new List<LevelInfoDataBase>();

		/// <summary>
		/// An empty list writes no bytes for its tag, so a reader cannot tell an empty table apart
		/// from one the sender left out.
		/// </summary>
		[ProtoMember(18)]
		public List<MonsterGroupInfoDataBase> MonsterGroupInfo = new List<MonsterGroupInfoDataBase>();

		[ProtoMember(19)]
		public List<MonsterInfoDataBase> MonsterInfo = new List<MonsterInfoDataBase>();

		[ProtoMember(20)]
		public List<MusouConditionInfoDataBase> MusouConditionInfo = new List<MusouConditionInfoDataBase>();

		[ProtoMember(21)]
		public List<SceneInfoDataBase> SceneInfo = new List<SceneInfoDataBase>();

		[ProtoMember(22)]
		public List<SceneMapInfoDataBase> SceneMapInfo = new List<SceneMapInfoDataBase>();

		/// <summary>
		/// Tags 23 to 30 hold eight Skill lists, each with a different element type. Swapping two
		/// of these numbers would make each side read the other's entries as the wrong type.
		/// </summary>
		[ProtoMember(23)]
		public List<SkillAttackEffectInfoDataBase> SkillAttackEffectInfo = new List<SkillAttackEffectInfoDataBase>();

		[ProtoMember(24)]
		public List<SkillBuffEffectInfoDataBase> SkillBuffEffectInfo = new List<SkillBuffEffectInfoDataBase>();

		[ProtoMember(25)]
		public List<SkillEffectInfoDataBase> SkillEffectInfo = new List<SkillEffectInfoDataBase>();

		[ProtoMember(26)]
		public List<SkillInfoDataBase> SkillInfo = new List<SkillInfoDataBase>();

		[ProtoMember(27)]
		public List<SkillMoveEffectInfoDataBase> SkillMoveEffectInfo = new List<SkillMoveEffectInfoDataBase>();

		[ProtoMember(28)]
		public List<SkillRangeInfoDataBase> SkillRangeInfo = new List<SkillRangeInfoDataBase>();

		[ProtoMember(29)]
		public List<SkillRepelInfoDataBase> SkillRepelInfo = new List<SkillRepelInfoDataBase>();

		[ProtoMember(30)]
		public List<SkillSummonEffectInfoDataBase> SkillSummonEffectInfo = new List<SkillSummonEffectInfoDataBase>();

		[ProtoMember(31)]
		public List<StageInfoDataBase> StageInfo = new List<StageInfoDataBase>();

		[ProtoMember(32)]
		public List<StrenthInfoDataBase> StrenthInfo = new List<StrenthInfoDataBase>();

		[ProtoMember(33)]
		public List<SummonInfoDataBase> SummonInfo = new List<SummonInfoDataBase>();

		[ProtoMember(34)]
		public List<TowerInfoDataBase> TowerInfo = new List<TowerInfoDataBase>();

		[ProtoMember(35)]
		public List<VipInfoDataBase> VipInfo = new List<VipInfoDataBase>();

		/// <summary>
		/// Tags 36 to 47 continue the numbering after VipInfo. A list added later needs an unused
		/// number such as 48, because a reused number would decode payloads built with the old
		/// layout under the new member.
		/// </summary>
		[ProtoMember(36)]
		public List<ContentInfoDataBase> ContentInfo = new List<ContentInfoDataBase>();

		[ProtoMember(37)]
		public List<TeamBuffInfoDataBase> TeamBuffInfo = new List<TeamBuffInfoDataBase>();

		[ProtoMember(38)]
		public List<ModelMovieInfoDataBase> ModelMovieInfo = new List<ModelMovieInfoDataBase>();

		[ProtoMember(39)]
		public List<SigninInfoDataBase> SigninInfo = new List<SigninInfoDataBase>();

		[ProtoMember(40)]
		public List<SpecialItemInfoDataBase> SpecialItemInfo = new List<SpecialItemInfoDataBase>();

		[ProtoMember(41)]
		public List<ShareInfoDataBase> ShareInfo = new List<ShareInfoDataBase>();

		[ProtoMember(42)]
		public List<RandomNameInfoDataBase> RandomNameInfo = new List<RandomNameInfoDataBase>();

		[ProtoMember(43)]
		public List<MonsterFrenzyInfoDataBase> MonsterFrenzyInfo = new List<MonsterFrenzyInfoDataBase>();

		[ProtoMember(44)]
		public List<BagInfoDataBase> BagInfo = new List<BagInfoDataBase>();

		[ProtoMember(45)]
		public List<PushInfoDataBase> PushInfo = new List<PushInfoDataBase>();

		[ProtoMember(46)]
		public List<ZodiacInfoDataBase> ZodiacInfo = new List<ZodiacInfoDataBase>();

		/// <summary>
		/// Tag 47 is the highest number here. A reader whose contract lacks a tag skips that field
		/// instead of failing, so an older reader ignores it.
		/// </summary>
		[ProtoMember(47)]
		public List<DevilStoreInfoDataBase> DevilStoreInfo = new List<DevilStoreInfoDataBase>();



}
