/*
 * Merges two equipment pieces. When the server returns 0, both source ids are deleted from the
 * Profile, and the new equipment is added and kept in userEquip for the caller.
 */
using UnityEngine;

public class RpcComposeequip : RpcComposeequipBase
{
    public UserEquipData userEquip;
    int mequipId_1;
    int mequipId_2;

    public RpcComposeequip(int equipId_1, int equipId_2) :
        base(equipId_1, equipId_2)
    {
        mequipId_1 = equipId_1;
        mequipId_2 = equipId_2;
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (getInfoData.ret == 0)
        {
            Profile.Instance.DeleteEquipById(mequipId_1);
            Profile.Instance.DeleteEquipById(mequipId_2);
            userEquip = Profile.Instance.addEquip(getInfoData.userEquip.equipId);
        }
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
    }
}
