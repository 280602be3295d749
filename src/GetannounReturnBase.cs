/*
 * Defines a protobuf-net contract holding serverTime, ret, retmsg, three int counters and three
 * AnnounDataBase lists. Fields are matched on the wire by their ProtoMember numbers, not by the
 * order they are declared in.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetannounReturnBase : Data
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

		/// <summary>
		/// Tag 10 is declared before tags 7 to 9; moving this line changes no field number in the
		/// encoding.
		/// </summary>
		[ProtoMember(10)]
		public int newAct = default(int);

		[ProtoMember(7)]
		public List<AnnounDataBase> announ = new List<AnnounDataBase>();

		[ProtoMember(8)]
		public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();

		[ProtoMember(9)]
		public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();



}
