/*
 * Protobuf-net contract with a single tagged int field, cashAward.
 */
using ProtoBuf;
[ProtoContract]
public class ModuleDataBase : Data {
	
	[ProtoMember(1)]
    public int cashAward;
	
}
