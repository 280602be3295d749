/*
 * Extends the player record with an encrypted spirit value, first-purchase ids, energy
 * regeneration, a daily login refresh and currency adjustments. InitData copies the base spiritNum
 * into the encrypted field and parses payGoodsIds into buyFirst. Energy is stored as a value plus
 * the lastModify timestamp and is derived on read. ReCaluEnergy folds elapsed time back into that
 * pair, which is why AddEnergy calls it before adding. The level checks compare a level derived
 * from spiritNum or vipPoint with the stored one and, on a rise, update the stored level and
 * related limits.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class UserData : UserDataBase
{
    /// <summary>
    /// Seconds of elapsed time per regenerated energy point.
    /// </summary>
    public const int ENERY_ADD_TIME = 300;
    public int formationId = 1;      //当前阵型ID
    public List<int> buyFirst = new List<int>();
    public const int FIRST_FUND_AWARD = 300;


    /// <summary>
    /// Holds the value in ObscuredInt's encrypted form; the spiritNum property below hides the base
    /// member and reads and writes through Decrypt and Encrypt.
    /// </summary>
    private int mSpiritNum;
    public int spiritNum {
        get {
            return ObscuredInt.Decrypt(mSpiritNum);
        }
        set {
            mSpiritNum = ObscuredInt.Encrypt(value);
        }
    }
    public bool isSendedDeviceId = false;

    protected override void InitData()
    {
        spiritNum = base.spiritNum;
        if (!string.IsNullOrEmpty(payGoodsIds))
        {

            // Empty pieces, such as from a trailing comma in "3,5,", are skipped; a non-numeric
            // piece makes int.Parse throw FormatException.
            string[] Ids = payGoodsIds.Split(',');

            for (int i = 0; i < Ids.Length; i++)
            {
                if (!string.IsNullOrEmpty(Ids[i]))
                {
                    buyFirst.Add(int.Parse(Ids[i]));
                }
            }
        }
    }
    public void CopyFrom(UserEnemyInfoDataBase info)
    {
        // Copies only identity and level fields and leaves all other members unchanged.
        id = info.id;
        name = info.name;
        vipLevel = info.vip;
        godshipLevel = info.godship;
    }

    public void CopyFrom(UserFriendData info)
    {
        id = info.id;
        name = info.name;
        vipLevel = info.vipLevel;
        godshipLevel = info.godshipLevel;
    }

    public void CopyFrom(UserDataBase info)
    {
        SetData(info);
    }

    public bool CheckGodLevelup()
    {
        int nCurLevel = LevelInfoData.GetGodLevel(spiritNum);
        // Only a rise is acted on; it plays the level-up effect and sound and returns true, and
        // the stored level never moves down here.
        if (nCurLevel > godshipLevel)
        {
            godshipLevel = nCurLevel;
            ParticlesCtrl pcntrl = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_DW_shengji", true);
            NGUITools.SetLayer(pcntrl.gameObject, LayerMask.NameToLayer("UIForward"));
            pcntrl.Play();
            AudioManager.instance.PlayClip("ui/teamLevelup");
            return true;
        }
        return false;
    }
    public void RefreshLastLoginTime()
    {
        // Runs at most once per day, because lastLoginTime is set to now at the end and a second
        // call on the same day finds the same day.
        if (!TimeUtil.IsSameDay(lastLoginTime))
        {
            changeTime = StaticData.Instance.GetVipInfo(vipLevel).changeTimes;

            Profile.Instance.RefreshGoodsLimit();

            if (signFlag != 0)
            {
                signFlag = 0;
                signId++;
                // Past 60 the sign id drops by 30; e.g. 60 becomes 61 and then 31, so after the
                // first pass it cycles through 31–60.
                if (signId > 60)
                {
                    signId -= 30;
                }
            }

            Main.instance.StartCoroutine(new RpcDevices(SystemInfo.deviceUniqueIdentifier).GetRequestEnum());

            lastLoginTime = TimeUtil.GetNowInt();

            //记录连续登录天数
            continueNum ++;
        }
    }
    [Obsolete("无用接口")]
    public bool AddSpirit(int v)
    {
        spiritNum += v;
        // Clamps to the spirit value of the top godship level row.
        spiritNum = Mathf.Min(spiritNum, StaticData.Instance.LevelInfoDataDictionary[MAX_GODSHIP_LEVEL].spirit);
        return CheckGodLevelup();
    }

    public bool CheckVipLevelup()
    {
        int nCurLevel = VipInfoData.GetLevel(vipPoint);
        if (nCurLevel > vipLevel)
        {
            VipInfoData curLevel = StaticData.Instance.GetVipInfo(nCurLevel);
            // Swaps the old VIP energy bonus for the new one and keeps any other part of
            // maxEnergy.
            maxEnergy = maxEnergy - StaticData.Instance.GetVipInfo(vipLevel).addEnergy + StaticData.Instance.GetVipInfo(nCurLevel).addEnergy;
            Profile.Instance.user.changeTime = StaticData.Instance.GetVipInfo(nCurLevel).changeTimes;
            vipLevel = nCurLevel;
            if (MainUI.instance != null)
            {
                MainUI.instance.RefreshVipLevel();
            }

            changeTime = GetChangeTimeLimit(); 
            return true;
        }
        return false;
    }
    [Obsolete("无用接口")]
    public bool AddVipPoint(int v)
    {
        vipPoint += v;
        return CheckVipLevelup();
    }

    public void AddSweepCard(int v)
    {

        sweepNum += v;
        if (FightPrepareUI.instance != null)
        {
            // Refreshes the sweep count label only while the fight preparation screen exists.
            FightPrepareUI.instance.sweepTool.text = string.Format(Localization.Get("fightPrePare_sweepNum"), sweepNum);
        }
    }

    public void addVipEnergy (int newLevel)
    {
        for (int i = vipLevel + 1; i <= newLevel; i++)
        {
        }

    }

    public void AddScore(StageInfoType type,int v)
    {
        switch (type)
        {
            case StageInfoType.TIME_BOSS:
                break;
            case StageInfoType.TIME_TREA:
                break;
            case StageInfoType.TIME_DEFEND:
                break;
            case StageInfoType.TIME_TIME:
                break;
        }
    }

    public int GetCurEnergy ()
    {
        // One point per ENERY_ADD_TIME seconds since lastModify, never above maxEnergy unless
        // energy already exceeds it; e.g. energy 10, maxEnergy 50 and 900 s elapsed give min(50,
        // 13) = 13, while energy 60 stays 60.
        return Mathf.Min(Mathf.Max(maxEnergy, energy), energy + Mathf.FloorToInt((TimeUtil.GetNowInt() - lastModify) / (ENERY_ADD_TIME * 1.0f)));
    }

    public TimeSpan GetEnergyChangeTime()
    {
        // Seconds until the next point; e.g. 950 s elapsed gives 300 - 50 = 250.
        return TimeUtil.IntToTimeSpan(ENERY_ADD_TIME - (TimeUtil.GetNowInt() - lastModify) % ENERY_ADD_TIME);
    }

    public void ReCaluEnergy ()
    {
        // Writes the derived energy back into energy and lastModify.
        int CurEnergy = GetCurEnergy();
        if (CurEnergy >= maxEnergy)
        {
            // At or over the cap the timer restarts from now.
            lastModify = TimeUtil.GetNowInt();
        }
        else
        {
            // Below the cap lastModify moves forward by whole points only, keeping the partial
            // interval; e.g. 3 points gained move it by 900 s.
            lastModify += (CurEnergy - energy) * ENERY_ADD_TIME;
        }
        energy = CurEnergy;
    }

    public void AddEnergy(int v)
    {
        ReCaluEnergy();
        // Added after the recalculation, so this amount can push energy past maxEnergy.
        energy += v;
    }

    public void AddGold(int v)
    {
        // Like the other currency adders, this clamps at 0 and then asks MainUI to redraw when it
        // exists.
        gold += v;
        gold = Mathf.Max(0, gold);
        RefreshUserInfo();
    }

    public void AddCash(int v)
    {
        cash += v;
        cash = Mathf.Max(0, cash);
        RefreshUserInfo();
    }

    public void AddFriendship(int v)
    {
        friendShip += v;
        friendShip = Mathf.Max(0, friendShip);
        RefreshUserInfo();
    }
    public void AddGrow(int v)
    {
        growTime += v;
        growTime = Mathf.Max(0, growTime);
    }
    /**
     * 刷新userinfo
     */
    public void RefreshUserInfo()
    {
        if (MainUI.instance != null)
        {
            MainUI.instance.RefreshUpTopUserInfo();
        }
    }

    /**
     *  徽章数量的增减
     */
    public void AddBadge(int iBadgeNum, int cBadgeNum,int sBadgeNum,int gBadgeNum)
    {
        // Each badge count is clamped at 0 on its own; unlike the currency adders, this does not
        // redraw MainUI.
        ibadge += iBadgeNum;
        ibadge = Mathf.Max(0, ibadge);

        cbadge += cBadgeNum;
        cbadge = Mathf.Max(0, cbadge);

        sbadge += sBadgeNum;
        sbadge = Mathf.Max(0, sbadge);

        gbadge += gBadgeNum;
        gbadge = Mathf.Max(0, gbadge);
    }

    public int GetAdventureFriendBossNum()
    {
        // The stored count plus one per CD_FIGHTNUM_RECOVER seconds elapsed, capped at
        // MAX_FIGHT_NUM.
        int num = fbossNum + (TimeUtil.GetNowInt() - fbossLastModify) / UserAdventureData.CD_FIGHTNUM_RECOVER;
        return Mathf.Min(num, UserAdventureData.MAX_FIGHT_NUM);
    }

    public int GetAdventureFriendBossRecovery()
    {
        int bossNum = fbossNum + (TimeUtil.GetNowInt() - fbossLastModify) / UserAdventureData.CD_FIGHTNUM_RECOVER;
        int recovery = UserAdventureData.CD_FIGHTNUM_RECOVER - (TimeUtil.GetNowInt() - fbossLastModify) % UserAdventureData.CD_FIGHTNUM_RECOVER;

        // Seconds to the next recovery, or 0 once the count is at the cap.
        return bossNum >= UserAdventureData.MAX_FIGHT_NUM ? 
            0 : recovery;
    }

    public void resetAdventureFriendBossInfo(int bossNum, int recovery)
    {
        // Stores one fight fewer than bossNum and back-dates fbossLastModify so recovery time
        // already elapsed is kept; e.g. recovery 100 in a 600 s cycle sets it to now - 500, while
        // recovery 0 starts the cycle now.
        fbossNum = bossNum - 1;
        fbossLastModify = TimeUtil.GetNowInt() - (recovery == 0 ? 0 : UserAdventureData.CD_FIGHTNUM_RECOVER - recovery);
    }

    public int GetChangeTimeLimit()
    {
        VipInfoData curLevel = StaticData.Instance.GetVipInfo(vipLevel);
        return curLevel.changeTimes;
    }

    public bool GetIsTowerFirst()
    {
        Debug.Log((firstJoin & FIRST_JOIN_TOWER));
        // Each GetIs*First method returns true while the matching bit of firstJoin is still clear.
        return (firstJoin & FIRST_JOIN_TOWER) == FIRST_JOIN_TOWER ? false : true;
    }

    public bool GetIsBossFirst()
    {
        return (firstJoin & FIRST_JOIN_BOSS) == FIRST_JOIN_BOSS ? false : true;
    }

    public bool GetIsArenaFirst()
    {
        return (firstJoin & FIRST_JOIN_ARENA) == FIRST_JOIN_ARENA ? false : true;
    }

    public bool GetIsBloodFirst()
    {
        return (firstJoin & FIRST_JOIN_BLOOD) == FIRST_JOIN_BLOOD ? false : true;
    }
}
