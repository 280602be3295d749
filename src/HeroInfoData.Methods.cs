
public partial class HeroInfoData : HeroInfoDataBase, IPackageData {
    public UnityEngine.Texture iconTexture;

    public HeroInfoData() { }

    /// <summary>
    /// image must parse as an int, which becomes the key into HeromovementDictionary; the model
    /// name comes from that row.
    /// </summary>
    public static string GetModelNameByImage(string image)
    {
        HeromovementData data = StaticData.Instance.HeromovementDictionary[int.Parse(image)];
        return data != null ? data.model : null;
    }

    /// <summary>
    /// Null, or a value that already starts with "Prefabs/", is returned unchanged. Any other value
    /// is resolved to a model name and prefixed, so model "hero_a" becomes "Prefabs/Model/hero_a".
    /// </summary>
    public static string GetModelFullNameByImage(string image)
    {
        if (image == null || image.StartsWith("Prefabs/"))
            return image; // To compatible with old config
        string name = GetModelNameByImage(image);
        return name != null ? "Prefabs/Model/" + name : null;
    }

    /// <summary>
    /// Scans the profile's heroes in a linear search; when none matches, it returns a new empty
    /// UserHeroData rather than null.
    /// </summary>
    public UserHeroData GetUserHero()
    {
        foreach (var hero in Profile.Instance.userHero)
        {
            if (hero.heroId == id)
                return hero;
        }
        return new UserHeroData();
    }

    /// <summary>
    /// True when this hero is heroId1 of any group.
    /// </summary>
    public bool isGroupFirst()
    {
        foreach (HeroGroupInfoData groupInfo in StaticData.Instance.HeroGroupInfoDataDictionary.Values)
        {
            if (id == groupInfo.heroId1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Needs a non-empty image, because GetMovieInfo returns null otherwise.
    /// </summary>
    public int isMelee { get { return GetMovieInfo().isMelee; } }

    public int GetNumber() { return 0; }

    public ModelMovieInfoData GetMovieInfo()
    {
        return string.IsNullOrEmpty(image) ? null : StaticData.Instance.ModelMovieInfoDictionary[int.Parse(image)];
    }
    
    public string GetName()
    {
        return name;
    }

	public string GetIcon()
	{
		return icon;
	}

	public int GetStar()
	{
		return star;
	}

    public string GetDesc()
    {
        return null;
    }

	public int GetStrength()
	{
        return 0;
	}

    public string GetModelName()
    {
        return GetModelNameByImage(image);
    }

    public string GetModelFullName()
    {
        return GetModelFullNameByImage(image);
    }

    /// <summary>
    /// Returns null when no full model name can be built.
    /// </summary>
    public UnityEngine.Object LoadModelAsset()
    {
        string name = GetModelFullName();
        return name != null ? Assets.Load(name) : null;
    }

    /// <summary>
    /// Loads and then instantiates the model; the as cast gives null if the loaded asset is not a
    /// GameObject.
    /// </summary>
    public UnityEngine.GameObject CreateModelGameObject()
    {
        UnityEngine.Object original = LoadModelAsset();
        return original != null ? (UnityEngine.Object.Instantiate(original) as UnityEngine.GameObject) : null;
    }

    public int GetID()
    {
        return id;
    }

    public bool IsNew()
    {
        return false;
    }
}
