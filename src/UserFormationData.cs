using System.Collections.Generic;

/// <summary>
/// One of the player's formations: up to three heroes (by user hero id) and a musou skill.
/// CaluFriendBuffs works out the buffs the formation gives each of its heroes.
/// </summary>
public class UserFormationData : UserFormationDataBase
{
    public Profile GetRoot()
    {
        return this.root != null ? this.root as Profile : Profile.Instance;
    }

    private int[] GetHeroIds()
    {
        return new int[] { heroId_1, heroId_2, heroId_3 };
    }

    /// <summary>
    /// With withEmpty the list has the three slots in order, null for an empty one; otherwise only
    /// the heroes.
    /// </summary>
    public List<UserHeroData> GetHeros(bool withEmpty)
    {
        List<UserHeroData> heros = new List<UserHeroData>();
        foreach (int heroId in GetHeroIds())
        {
            UserHeroData hero = heroId == 0 ? null : GetRoot().GetHeroById(heroId);
            if (hero != null || withEmpty)
            {
                heros.Add(hero);
            }
        }
        return heros;
    }

    public int GetHeroCount()
    {
        return GetHeros(false).Count;
    }

    /// <summary>
    /// Slot (1 to 3) of the user hero id, or 0 when it is not in the formation.
    /// </summary>
    public int GetHeroPosition(int heroId)
    {
        int[] ids = GetHeroIds();
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] != 0 && ids[i] == heroId)
            {
                return i + 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The first hero in slot order, or null for an empty formation.
    /// </summary>
    public UserHeroData GetLeader()
    {
        List<UserHeroData> heros = GetHeros(false);
        return heros.Count > 0 ? heros[0] : null;
    }

    /// <summary>
    /// How many different jobs the heroes have.
    /// </summary>
    public int GetHerosJobNumber()
    {
        List<int> jobs = new List<int>();
        foreach (UserHeroData hero in GetHeros(false))
        {
            if (!jobs.Contains(hero.GetInfo().job))
            {
                jobs.Add(hero.GetInfo().job);
            }
        }
        return jobs.Count;
    }

    /// <summary>
    /// The sum of the heroes' fight power as last calculated.
    /// </summary>
    public int GetFightPower()
    {
        int power = 0;
        foreach (UserHeroData hero in GetHeros(false))
        {
            power += hero.GetFightPower();
        }
        return power;
    }

    public void CaluFightPower()
    {
        foreach (UserHeroData hero in GetHeros(false))
        {
            hero.CaluFightPower();
        }
    }

    /// <summary>
    /// The team buffs of the formation: slot 0 for its heroes, 1 for their equipment and 2 for
    /// their skills, null where none applies. For each kind the highest star with a row wins: at
    /// star s the items of star s or more are counted and StaticData.GetTeamBuffer picks the row
    /// for that count.
    /// </summary>
    public TeamBuffInfoData[] GetTeamBuffer()
    {
        List<int> heroStars = new List<int>();
        List<int> equipStars = new List<int>();
        List<int> skillStars = new List<int>();
        foreach (UserHeroData hero in GetHeros(false))
        {
            heroStars.Add(hero.GetStar());
            foreach (UserEquipData equip in hero.GetEquips())
            {
                equipStars.Add(equip.GetStar());
            }
            foreach (UserSkillData skill in hero.GetPassiveSkills())
            {
                skillStars.Add(skill.GetStar());
            }
        }
        return new TeamBuffInfoData[]
        {
            GetTeamBuffer(TeamBuffInfoDataBase.TYPE_HERO, heroStars),
            GetTeamBuffer(TeamBuffInfoDataBase.TYPE_EQUIP, equipStars),
            GetTeamBuffer(TeamBuffInfoDataBase.TYPE_SKILL, skillStars)
        };
    }

    private static TeamBuffInfoData GetTeamBuffer(int type, List<int> stars)
    {
        for (int star = Const.TOP_STAR; star >= 1; star--)
        {
            int num = stars.FindAll(s => s >= star).Count;
            TeamBuffInfoData buff = num > 0 ? StaticData.Instance.GetTeamBuffer(type, star, num) : null;
            if (buff != null)
            {
                return buff;
            }
        }
        return null;
    }

    /// <summary>
    /// Gives each hero the formation's buffs and recalculates its fight power: the team buffs, the
    /// hero groups with two (groupBuffs1, buff 2) or all three (groupBuffs2, buff 3) members in the
    /// formation, and the hero's active relationships. friendBuffs collects them all.
    /// </summary>
    public void CaluFriendBuffs()
    {
        List<UserHeroData> heros = GetHeros(false);
        List<int> heroInfoIds = new List<int>();
        foreach (UserHeroData hero in heros)
        {
            heroInfoIds.Add(hero.heroId);
        }
        TeamBuffInfoData[] teamBuffs = GetTeamBuffer();
        foreach (UserHeroData hero in heros)
        {
            hero.teamBuffs.Clear();
            hero.groupBuffs1.Clear();
            hero.groupBuffs2.Clear();
            hero.friendBuffs.Clear();
            foreach (TeamBuffInfoData teamBuff in teamBuffs)
            {
                if (teamBuff != null)
                {
                    hero.teamBuffs.Add(teamBuff);
                    hero.friendBuffs.Add(teamBuff.GetInfo());
                }
            }
            foreach (HeroGroupInfoData group in hero.GetAllHeroGroups())
            {
                int count = 0;
                foreach (int member in new int[] { group.heroId1, group.heroId2, group.heroId3 })
                {
                    if (member != 0 && heroInfoIds.Contains(member))
                    {
                        count++;
                    }
                }
                if (count >= 3)
                {
                    hero.groupBuffs1.Add(group);
                    hero.groupBuffs2.Add(group);
                    hero.friendBuffs.Add(group.GetBuff3());
                }
                else if (count == 2)
                {
                    hero.groupBuffs1.Add(group);
                    hero.friendBuffs.Add(group.GetBuff2());
                }
            }
            hero.relationShipBuffs = hero.GetHeroRelationships(true);
            foreach (HeroRelationshipInfoData relation in hero.relationShipBuffs)
            {
                hero.friendBuffs.Add(relation.GetBuff());
            }
            hero.CaluFightPower();
        }
    }
}
