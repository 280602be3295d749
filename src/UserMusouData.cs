/// <summary>
/// An owned musou (lethal) skill. isNew marks it new in the collection, isNewInPackage in the
/// package.
/// </summary>
public class UserMusouData : UserMusouDataBase, IPackageData
{
    public bool isNewInPackage = false;

    public Profile GetRoot()
    {
        return this.root != null ? this.root as Profile : Profile.Instance;
    }

    public SkillInfoData GetInfo()
    {
        return StaticData.Instance.SkillInfoDataDictionary[skillId];
    }

    public int GetAttackElement()
    {
        return GetInfo().GetAttackElement();
    }

    public bool IsInFormation(UserFormationData formation)
    {
        return formation.musouSkill == skillId;
    }

    /// <summary>
    /// True when any of the player's formations uses this musou.
    /// </summary>
    public bool IsInFormation()
    {
        foreach (UserFormationData formation in GetRoot().userFormation)
        {
            if (IsInFormation(formation))
            {
                return true;
            }
        }
        return false;
    }

    public void ClearNewTag()
    {
        // The guard makes newMusouCount go down at most once per musou.
        if (isNewInPackage)
        {
            isNewInPackage = false;
            Profile.Instance.newMusouCount--;
        }
    }

    public void ClearNewTagInCollection()
    {
        if (isNew == 1)
        {
            isNew = 0;
            Profile.Instance.RemoveCollectionInfo(ItemType.TMusou);
        }
    }

    public string GetName()
    {
        return GetInfo().GetName();
    }

    public string GetDesc()
    {
        return GetInfo().GetDesc();
    }

    public string GetIcon()
    {
        return GetInfo().GetIcon();
    }

    public int GetStar()
    {
        return GetInfo().GetStar();
    }

    public int GetID()
    {
        return skillId;
    }

    public int GetNumber()
    {
        return 0;
    }

    public bool IsNew()
    {
        return isNewInPackage;
    }
}
