/*
 * Parses the underscore-separated heroId, level and strenLevel strings of an enemy record into
 * lists and builds UserHeroData from them. The strings are read by position, so the i-th level and
 * strength entries belong to the i-th hero id.
 */
using System;
using System.Collections.Generic;

public class UserEnemyInfoData : UserEnemyInfoDataBase
{
    public List<int> getHeroIds(){
        List<int> heroIds = new List<int>();
        char[] sep = {'_'};
        string[] strHeroIds = heroId.Split(sep);
        foreach (string item in strHeroIds ){
            int curHeroId;
            // Empty or unparsable parts become 0 through TryParse, and zero ids are dropped, so
            // this list can be shorter than the number of parts.
            int.TryParse(item,out curHeroId);
            if (curHeroId != 0)
            {
                heroIds.Add(curHeroId);
            }
        }
        return heroIds;
    }

    public List<int> getHeroLevels()
    {
        List<int> heroLevels = new List<int>();
        char[] sep = { '_' };
        string[] strHeroLevels = level.Split(sep);
        foreach (string item in strHeroLevels)
        {
            int curHeroLevel;
            int.TryParse(item, out curHeroLevel);
            // Unlike getHeroIds, zeros are kept here so indices stay aligned with the heroId
            // parts.
            heroLevels.Add(curHeroLevel);
        }
        return heroLevels;
    }

    public List<int> getHeroStrenthLevels()
    {
        List<int> heroStrenthLevels = new List<int>();
        char[] sep = { '_' };
        string[] strheroStrenthLevels = strenLevel.Split(sep);
        foreach (string item in strheroStrenthLevels)
        {
            int curItem;
            int.TryParse(item, out curItem);
            heroStrenthLevels.Add(curItem);
        }
        return heroStrenthLevels;
    }

    public List<UserHeroData> getUserHeros()
    {
        // Ids are parsed here with zeros kept, so index i matches the level and strength lists.
        List<int> heroIds = new List<int>();
        foreach (string item in heroId.Split('_'))
        {
            int curHeroId;
            int.TryParse(item, out curHeroId);
            heroIds.Add(curHeroId);
        }
        List<int> heroLevels = getHeroLevels();
        List<int> heroStrenthLevels = getHeroStrenthLevels();
          
        List<UserHeroData> temp = new List<UserHeroData>();
        for (int i = 0; i < heroIds.Count; i++)
        {
            // Zero ids mark empty positions and are skipped; e.g. "5_0_7" with levels "10_0_12"
            // yields hero 5 at level 10 and hero 7 at level 12.
            if (heroIds[i] != 0)
            {
                UserHeroData tempHero = new UserHeroData();
                tempHero.heroId = heroIds[i];
                tempHero.level = heroLevels[i];
                tempHero.strLevel = heroStrenthLevels[i];
                temp.Add(tempHero);
            }
        }

        return temp;
    }
    
}
