/*
 * Defines a protobuf-net contract with the same ten members and tags as the announ reply:
 * serverTime, ret, retmsg, four int counters and three AnnounDataBase lists.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetcontinueawardReturnBase : Data
{

		[ProtoMember(1)]
		public int serverTime = default(int);

		[ProtoMember(2)]
		public int ret = default(int);

		/// <summary>
		/// Defaults to null; protobuf-net writes no field for a null string, so a reply without tag
		/// 3 leaves it null.
		/// </summary>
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



}
