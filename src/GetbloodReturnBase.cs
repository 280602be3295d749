/*
 * Defines a protobuf-net contract with the status fields, one UserBloodDataBase and a list of
 * UserEnemyInfoDataBase.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetbloodReturnBase : Data
{

		[ProtoMember(1)]
		public int serverTime = default(int);

		[ProtoMember(2)]
		public int ret = default(int);

		[ProtoMember(3)]
		public string retmsg = default(string);

		[ProtoMember(4)]
		public int newMailNumber = default(int);

		/// <summary>
		/// Tag 5 holds an object here, where the sibling reply contracts put the int
		/// newFSMailNumber; each contract numbers its own fields.
		/// </summary>
		[ProtoMember(5)]
		public UserBloodDataBase userBlood = default(UserBloodDataBase);

		[ProtoMember(6)]
		public List<UserEnemyInfoDataBase> userBloodEnemyInfo = new List<UserEnemyInfoDataBase>();



}
