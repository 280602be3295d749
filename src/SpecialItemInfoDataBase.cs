/*
 * Protobuf-net contract linking an itemType and itemId to five strings: name, desc, icon,
 * smallIcon and source.
 */
using ProtoBuf;
[ProtoContract]
public class SpecialItemInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int itemType;
	[ProtoMember(3)]
    public int itemId;
	[ProtoMember(4)]
    public string name;
	[ProtoMember(5)]
    public string desc;
	[ProtoMember(6)]
    public string icon;
	[ProtoMember(7)]
    public string smallIcon;
	[ProtoMember(8)]
    public string source;
}
