/*
 * Defines a protobuf-net contract with the shared reply layout and three rank lists at tags 11 to
 * 13, each with its own element type.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetrankReturnBase : Data
{

		[ProtoMember(1)]
		public int serverTime = default(int);

		[ProtoMember(2)]
		public int ret = default(int);

		[ProtoMember(3)]
		public string retmsg = default(string);

		[ProtoMember(4)]
		public int newMailNumber = default(int);

		[ProtoMember(5)]
		public int newFSMailNumber = default(int);

		[ProtoMember(6)]
		public int newFriendNum = default(int);

		[ProtoMember(10)]
		public int newAct = default(int);

		[ProtoMember(7)]
		public List<AnnounDataBase> announ = new List<AnnounDataBase>();

		[ProtoMember(8)]
		public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();

		[ProtoMember(9)]
		public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();

		/// <summary>
		/// All three rank lists start empty, so a reply that fills only one still leaves the other
		/// two non-null. A reader cannot use null to tell which one was sent.
		/// </summary>
		[ProtoMember(11)]
		public List<ArenaRankDataBase> arenaRank = new List<ArenaRankDataBase>();

		[ProtoMember(12)]
		public List<TowerRankDataBase> towerRank = new List<TowerRankDataBase>();

		[ProtoMember(13)]
		public List<BossRankDataBase> bossRank = new List<BossRankDataBase>();



}
