/*
 * Defines a protobuf-net contract with the shared reply layout plus one UserMysteryDataBase object
 * at tag 11, declared before the AnnounDataBase lists at tags 7 to 9.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetmysteryfreeReturnBase : Data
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

		/// <summary>
		/// GetinfoReturnBase.userMystery has the same type but uses tag 32. Each contract keeps its
		/// own numbering, so the two must not be assumed to share a tag.
		/// </summary>
		[ProtoMember(11)]
		public UserMysteryDataBase userMystery = default(UserMysteryDataBase);

		[ProtoMember(7)]
		public List<AnnounDataBase> announ = new List<AnnounDataBase>();

		[ProtoMember(8)]
		public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();

		[ProtoMember(9)]
		public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();



}
