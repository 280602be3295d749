/*
 * Builds a scene at runtime from per-scene resources: a config XML, a map file, and marker and
 * effect XML files. Initialize reads the config, sets lighting flags from substrings of the scene
 * name, creates Terrain and TerrainWalkable, and lets MapXmlParser fill them. It then scales light
 * maps, loads terrain blocks, sets fog or skybox and the camera, adds markers, effects and trigger
 * colliders, and finally drops shared textures and parsers that nothing used. The shared caches
 * live on this component so parsed content can reuse them, and Dispose either frees them or keeps
 * them with zeroed use counts for the next Initialize. mIsInited lets Initialize and Dispose each
 * run only once per load cycle.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization;
using UnityEngine;


public class Scene : MonoBehaviour {
	[HideInInspector]
	public static int buildingColliderLayer;
	[HideInInspector]
	public static int glassColliderLayer;
	[HideInInspector]
	public static bool useAlphaBlend;
	
	/// <summary>
	/// These three flags are overwritten in Initialize from the scene name, so inspector values do
	/// not survive initialization.
	/// </summary>
	[HideInInspector]
	public bool useSceneColor = true;
	[HideInInspector]
	public bool useHeroLight = true;
	[HideInInspector]
	public bool useHeroDark = false;
	
	/// <summary>
	/// Falls back to the GameObject's name when empty, and builds every resource path under
	/// Map/Scenes/&lt;sceneName&gt;/; the GameObject is renamed to it after the map is parsed.
	/// </summary>
	public string sceneName                     ;
	[HideInInspector]
	public string scenePath                     ;
	/// <summary>
	/// When true, Start calls Initialize, and Initialize attaches a SceneCamera to Camera.main, so
	/// a main camera must exist.
	/// </summary>
	public bool autoStart = true;
	/// <summary>
	/// Replaced by the config's mapFile when a config exists; passed to MapXmlParser and unloaded
	/// in Dispose.
	/// </summary>
	public TextAsset mapFile                    ;
	public GameObject waterPrefab               ;
	public Texture2D reflectTex                 ;
	public Vector3 cameraAngle = new Vector3(42, 0, 0);
	public float reflectPower = 0.2f            ;
	public Texture2D terrainFogTex1             ;
	public Texture2D terrainFogTex2             ;
	public float terrainFogPower = 0.2f         ;
	/// <summary>
	/// Color.clear means unset; any other value scales every terrain and building light map.
	/// </summary>
	[HideInInspector]
	public Color sceneColor = Color.clear       ;
	/// <summary>
	/// Color.clear means unset; otherwise it replaces the fog colour and tints effects that use the
	/// TowerSky shader.
	/// </summary>
	[HideInInspector]
	public Color backgroundColor = Color.clear  ;
	public bool hideTerrain                     ;
	public Action<string> errorHandler;
	
	
    private bool isFog                          ;
    /// <summary>
    /// Set by LoadConfig; it becomes Linear when the config has no fogMode attribute.
    /// </summary>
    private FogMode fogMode                     ;

    /// <summary>
    /// When non-null it takes precedence over fog in Initialize.
    /// </summary>
    private Material skyBox                     ;
    /// <summary>
    /// Applied only when fogMode is not Linear.
    /// </summary>
    private float fogDensity                    ;

	[HideInInspector]
	public bool castShadows                     ;
	[HideInInspector]
	public bool receiveShadows                  ;
	[HideInInspector]
	public Terrain terrain                      ;
	[HideInInspector]
	public SceneFog sceneFog                    ;
	[HideInInspector]
	public TerrainWalkable terrainWalkable      ;
	[HideInInspector]
	public List<MarkerData> markers             ;
	
	/// <summary>
	/// Shared caches reused by parsed content; Initialize creates them only when they are null, so
	/// caches kept by Dispose(false) carry over to the next load.
	/// </summary>
	public List<SimpleMaterial> shareMaterials  ;
	public Dictionary<string, SimpleTexture> shareTextures;
	public Dictionary<string, ModelKLD2Parser> shareParser;
	
	private	bool	mIsInited					;
	
	/// <summary>
	/// Global switch; when false LoadEffects returns at once and effectAssets is left untouched.
	/// </summary>
	public static bool useSceneEffect = true;
	
	public bool IsInited()
	{
		return mIsInited;
	}
    public void Start()
    {
		if(autoStart)
		{
			Initialize();
		}
    }
	
	public void Update()
	{
   	}
	
	/// <summary>
	/// True only when NeedTerrain is true and the name contains none of the three substrings;
	/// "sand1" gives true and "forst_02" gives false. Contains is case-sensitive.
	/// </summary>
	public static bool NeedReadAbleLightMap(string sceneName)
	{
		return NeedTerrain(sceneName) && !(
				sceneName.Contains("library") || 
				sceneName.Contains("forst") ||
				sceneName.Contains("magma")
			);
	}
	
	/// <summary>
	/// False when the name contains any of the five substrings anywhere, so "hell_boss" gives
	/// false.
	/// </summary>
	public static bool NeedTerrain(string sceneName)
	{
		return !(sceneName.Contains("time") || 
				sceneName.Contains("xuezhan_fuben") ||
				sceneName.Contains("fulongta") ||
				sceneName.Contains("arctic") ||
				sceneName.Contains("hell") 
				);
	}
	
	/// <summary>
	/// Order matters: LoadConfig can replace mapFile before ParseMap reads it, light maps are
	/// scaled after parsing and before terrain.Initialize, and the unused-share cleanup runs last
	/// so use counts reflect everything loaded.
	/// </summary>
	public void Initialize()
	{
		if(mIsInited)
			return;
		
	    if(String.IsNullOrEmpty(sceneName))
	    	sceneName = this.gameObject.name;
	    
		if(autoStart)
		{
			// Reuses an existing SceneCamera rather than adding a second one.
			SceneCamera cam = Camera.main.gameObject.GetComponent<SceneCamera>();
			if(cam == null)
				cam = Camera.main.gameObject.AddComponent<SceneCamera>();
			cam.scene = this;
		}
	    
	    LoadConfig();
	    
		// Same substrings as NeedTerrain except "hell", so a "hell" scene keeps the scene colour
		// while NeedTerrain is false.
		useSceneColor = !(sceneName.Contains("time") || 
						sceneName.Contains("xuezhan_fuben") ||
						sceneName.Contains("fulongta") ||
						sceneName.Contains("arctic"));
		
		
		useHeroLight = NeedReadAbleLightMap(sceneName);
		useHeroDark = sceneName.Contains("sand");
		
		if(shareMaterials == null)
			shareMaterials = new List<SimpleMaterial>();
		if(shareParser == null)
			shareParser = new Dictionary<string, ModelKLD2Parser>();
		if(shareTextures == null) 
			shareTextures = new Dictionary<string, SimpleTexture>();
			
	    terrain = new Terrain(this);
		terrainWalkable = new TerrainWalkable(this);
	    MapXmlParser.ParseMap(this.mapFile, this);
			
	    this.gameObject.name = sceneName;
	    
		if(sceneColor != Color.clear)
		{
			if(terrain.terrainLightMaps != null)
			{
				foreach(LightMapInfo li in terrain.terrainLightMaps)
				{
					li.SetLightScale(sceneColor);
				}
			}
			
			if(terrain.buildingLightMaps != null)
			{
				foreach(LightMapInfo li in terrain.buildingLightMaps)
				{
					li.SetLightScale(sceneColor);
				}
			}
		}
	    
		terrain.Initialize();
		terrainWalkable.Initialize();
		
		terrain.LoadAllTerrainBlocks();
	    
		// Default far clip; linear fog replaces it with the fog end distance.
		Camera.main.farClipPlane = 40f;
		
	    RenderSettings.ambientLight = Color.gray;
        // With neither a skybox nor sceneFog, RenderSettings.fog and the camera clear flags keep
        // whatever they held before.
        if (skyBox != null)
        {
            RenderSettings.skybox = skyBox;
            RenderSettings.fog = false;
            Camera.main.clearFlags = CameraClearFlags.Skybox;
        }
        else if (sceneFog != null)
        {
            RenderSettings.fog = true;
            RenderSettings.fogMode = fogMode;
			RenderSettings.fogColor = (backgroundColor == Color.clear ? sceneFog.color : backgroundColor);
            if (fogMode != FogMode.Linear)
            {
                RenderSettings.fogDensity = fogDensity;
            }
            else
            {
                // Map values are divided by 200: a linearFogStart of 2000 and linearFogEnd of 8000
                // give 10 and 40, and the far clip plane becomes 40.
                RenderSettings.fogStartDistance = sceneFog.linearFogStart / 200.0f;
                RenderSettings.fogEndDistance = sceneFog.linearFogEnd / 200.0f;
				Camera.main.farClipPlane = RenderSettings.fogEndDistance;
            }
            Camera.main.clearFlags = CameraClearFlags.SolidColor;
            // Clearing to the fog colour hides the boundary where geometry is cut off at the far
            // plane.
            Camera.main.backgroundColor = RenderSettings.fogColor;
        }
      	
		LoadMarkers();
		LoadEffects();
		
		LoadBounds();
		RemoveUnuseShareObject();
		mIsInited = true;
	}
	
	/// <summary>
	/// Keys are copied into a list first because removing from a dictionary while enumerating it
	/// throws. Entries with a useCount of 0 are disposed and removed; others stay.
	/// </summary>
	private void RemoveUnuseShareObject()
	{
		if(shareTextures != null)
		{
			List<string> keys = new List<string>(shareTextures.Keys);
			foreach(string key in keys)
			{
				SimpleTexture tex = shareTextures[key];
				if(tex.useCount == 0)
				{
					Debug.Log("Clear Unuse Texture " + tex.texture.name);
					tex.Dispose();
					shareTextures.Remove(key);
				}
			}
		}
		
		if(shareParser != null)
		{
			List<string> keys = new List<string>(shareParser.Keys);
			foreach(string key in keys)
			{
				ModelKLD2Parser parser = shareParser[key];
				if(parser.useCount == 0)
				{
					Debug.Log("Clear Unuse Mesh " + parser.name);
					parser.Dispose();
					shareParser.Remove(key);
				}
			}
		}
	}
	
	/// <summary>
	/// With no config asset the inspector values are kept. The mapFile and waterPrefab attributes
	/// are read without a null check, so a config must contain both; reflectPower is required
	/// whenever reflectTex is present, and terrainFogTex2 and terrainFogPower whenever
	/// terrainFogTex1 is. An empty path yields null.
	/// </summary>
	private void LoadConfig()
	{
		TextAsset info = Assets.Load("Map/Scenes/" + sceneName + "/config") as TextAsset;
		
		if(info == null)
			return;
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(info.text);
        XmlNode root = xmlDoc.GetElementsByTagName("config")[0];
		
		mapFile = Assets.Load(root.Attributes["mapFile"].Value) as TextAsset;
		
		string path = root.Attributes["waterPrefab"].Value;
		waterPrefab = string.IsNullOrEmpty(path) ? null : Assets.Load(path) as GameObject;
		
		if(root.Attributes["cameraAngle"] != null)
			cameraAngle = Utils.ParsePosition(root.Attributes["cameraAngle"].Value);
		
		if(root.Attributes["reflectTex"] != null)
		{
			path = root.Attributes["reflectTex"].Value;
			reflectTex = string.IsNullOrEmpty(path) ? null : Assets.Load(path) as Texture2D;
			reflectPower = float.Parse(root.Attributes["reflectPower"].Value, CultureInfo.InvariantCulture);
		}
		
		if(root.Attributes["terrainFogTex1"] != null)
		{
			path = root.Attributes["terrainFogTex1"].Value;
			terrainFogTex1 = string.IsNullOrEmpty(path) ? null : Assets.Load(path) as Texture2D;
			path = root.Attributes["terrainFogTex2"].Value;
			terrainFogTex2 = string.IsNullOrEmpty(path) ? null : Assets.Load(path) as Texture2D;
			terrainFogPower = float.Parse(root.Attributes["terrainFogPower"].Value, CultureInfo.InvariantCulture);
		}
		
		if(root.Attributes["hideTerrain"] != null)
		{
			// Only the exact string "True" enables it; "true" gives false.
			hideTerrain = root.Attributes["hideTerrain"].Value == "True";
		}
		
		if(root.Attributes["fogMode"] != null)
		{
			// Enum.Parse accepts a member name or a number and throws on anything else; a parsed
			// zero value is replaced by Linear.
			fogMode = (FogMode)Enum.Parse(typeof(FogMode), root.Attributes["fogMode"].Value);
			if(fogMode == default(FogMode))
			{
				fogMode = FogMode.Linear;
			}
			// On parse failure fogDensity becomes 0.
			float.TryParse(root.Attributes["fogDensity"].Value, out fogDensity);
		}
		else
		{
			fogMode = FogMode.Linear;
		}
		
		if(root.Attributes["skyBox"] != null)
		{
			path = root.Attributes["skyBox"].Value;
			skyBox = string.IsNullOrEmpty(path) ? null : Assets.Load(path) as Material;
		}
	}
    
	/// <summary>
	/// Marker data is always parsed when the file exists; preview objects are built only in the
	/// editor outside play mode. If the file is missing, markers keeps its previous value.
	/// </summary>
	private void LoadMarkers() {
		TextAsset res = Resources.Load("Map/Scenes/" + sceneName + "/markers") as TextAsset;
		
		if (res == null) {
		    return;
		}
		
		MarkerXmlParser.ParseData(res, out markers);
		
		if (!Application.isEditor || Application.isPlaying) {
		    return;
		}
		GameObject mnode = null;
		// Reuses an existing MarkersNode child so repeated loads do not add a second container.
		foreach (Transform child in this.gameObject.transform) {
		    if (child.gameObject.name == "MarkersNode") {
		        mnode = child.gameObject;
		        break;
		    }
		}
		if (mnode == null) {
		    mnode = new GameObject("MarkersNode");
			// DontSave keeps these editor preview objects out of the saved scene.
			mnode.hideFlags = HideFlags.DontSave;
		    mnode.transform.parent = this.gameObject.transform;
		}
		
		for (int i = 0; i < markers.Count; i++) {
		    MarkerData md = markers[i];
		    GameObject go = Instantiate(Assets.Load("Map/Misc/Markers/" + md.modelName), md.position, md.rotation) as GameObject;
		    // Instantiate's result is cast with as, so anything other than a GameObject is
		    // skipped.
		    if (go != null) {
				go.hideFlags = HideFlags.DontSave;
		        go.transform.parent = mnode.transform;
		        go.name = md.name;
		        go.transform.localScale = md.localScale;
		        SceneMarker sm = go.AddComponent<SceneMarker>();
                sm.guid = md.guid;
		        sm.name = md.name;
		        sm.category = md.category;
		        sm.type = md.type;
		        sm.id = md.id;
		        sm.modelName = md.modelName;
		        sm.offsetY = md.offsetY;
				sm.range = Mathf.Abs(md.range); //npc可配置负数来设置对话光圈半径
				HideAllChildren(go);
		    }
		}
	}
	
	/// <summary>
	/// effectAssets is recreated on every call before the effects file is checked, so it is empty
	/// rather than null when no file exists. It maps each spawned instance to its prefab, and
	/// Dispose destroys its keys.
	/// </summary>
	private void LoadEffects() 
	{
		if(!useSceneEffect)
			return;
	    
		effectAssets = new Dictionary<GameObject, UnityEngine.Object>();
		
	    GameObject enode = null;
	    foreach(Transform child in this.gameObject.transform)
	    {
	        if(child.gameObject.name == "EffectsNode") 
	        {
	            enode = child.gameObject;
	            break;
	        }
	    }
	    if(enode == null)
	    {
	       enode = new GameObject("EffectsNode");
		   enode.hideFlags = HideFlags.DontSave;
	       enode.transform.parent = this.gameObject.transform;
	    }
	    
	    TextAsset info = Assets.Load("Map/Scenes/" + sceneName + "/effects") as TextAsset;
	    
	    if(info == null)
	        return ;
	        
	    XmlDocument xmlDoc = new XmlDocument();
	    xmlDoc.LoadXml(info.text);
	    XmlNodeList nodes = xmlDoc.GetElementsByTagName("effect");
	    foreach(XmlNode node in nodes) 
	    {
	        string effectPath = node.Attributes["assetPath"].Value;
	        UnityEngine.Object prefab = Assets.Load(effectPath);
	        // A missing prefab is reported through errorHandler when set, logged, and skipped; the
	        // remaining effects still load.
	        if(prefab == null) 
	        {
				if(errorHandler != null)
				{
					errorHandler("资源不存在:" + effectPath);
				}
	            Debug.Log("EMPTY " + effectPath);
	            continue;
	        }
	        Vector3 pos = Utils.ParsePosition(node.Attributes["position"].Value);
	        Quaternion r = Utils.ParseQuaternion(node.Attributes["rotation"].Value);
	        GameObject effect = Instantiate(prefab, pos, r) as GameObject;
	        if(effect != null)
	        {
	            effect.transform.parent = enode.transform;
	            effect.name = node.Attributes["name"].Value;
	            effect.transform.localScale = Utils.ParsePosition(node.Attributes["localScale"].Value);
				effect.gameObject.SetActive(true);
				effectAssets[effect] = prefab;
				if(backgroundColor != Color.clear
					&& effect.renderer != null
					&& effect.renderer.sharedMaterial != null
					&& effect.renderer.sharedMaterial.shader.name == "Seldetia/TowerSky")
				{
					effect.renderer.sharedMaterial.color = backgroundColor;
				}
				if(effect.renderer != null && effect.renderer.material == null)
				{
					if(errorHandler != null)
					{
						errorHandler("缺少材质:" + effectPath);
					}
				}
				HideAllChildren(effect);
	        }
	    }
	    
		// The XML text asset is no longer needed once all effects are spawned.
		Resources.UnloadAsset(info);
	}
	
	
	/// <summary>
	/// For each building in each terrain block, up to three child colliders are added according to
	/// name tests. Each child sits at identity local transform, so the box matches the mesh's local
	/// bounds. Of the small, big and tall adjustments only the first match applies: a size of
	/// (3,6,3) becomes (2,4,2), (5,6,5) or (3,10,3).
	/// </summary>
	private void LoadBounds()
	{
		foreach(TerrainBlock block in terrain.terrainBlocks)
		{
			if(block.blockBuildings != null)
			{
				foreach(SceneBuilding building in block.blockBuildings)
				{
					if(building.name.StartsWith("tangguo_qiao") || building.name == "sand1_wujian_19")
					{
						GameObject collider = new GameObject(building.gameObject.name + "Collide");
						collider.layer = buildingColliderLayer;
						collider.transform.parent = building.gameObject.transform;
						collider.transform.localPosition = Vector3.zero;
						collider.transform.localScale = Vector3.one;
						collider.transform.localRotation = Quaternion.identity;
						collider.hideFlags = HideFlags.DontSave;
						BoxCollider bc = collider.AddComponent<BoxCollider>();
						bc.center = building.mesh.bounds.center;
						bc.size = building.mesh.bounds.size;
					}
					
					if(SceneBuilding.IsGlass(building.name) 
						|| SceneBuilding.IsShake(building.name) 
						|| SceneBuilding.IsTree(building.name))
					{
						GameObject collider = new GameObject(building.gameObject.name + "Collide");
						collider.layer = glassColliderLayer;
						collider.transform.parent = building.gameObject.transform;
						collider.transform.localPosition = Vector3.zero;
						collider.transform.localScale = Vector3.one;
						collider.transform.localRotation = Quaternion.identity;
						collider.hideFlags = HideFlags.DontSave;
						BoxCollider bc = collider.AddComponent<BoxCollider>();
						bc.center = building.mesh.bounds.center;
						bc.size = building.mesh.bounds.size;
						if(SceneBuilding.IsSmallCollide(building.name))
						{
							bc.size /= 1.5f;
						}
						else if(SceneBuilding.IsBigCollide(building.name))
						{
							bc.size += new Vector3(2, 0, 2);
						}
						else if(SceneBuilding.IsTallCollide(building.name))
						{
							bc.size += new Vector3(0, 4, 0);
						}
						
						bc.isTrigger = true;
						Glass glass = building.gameObject.AddComponent<Glass>();
						// Slow-shake buildings get 2, others 1.
						glass.durMuit = SceneBuilding.IsSlowShake(building.name) ? 2 : 1;
					}
					
					if(SceneBuilding.IsCameraHide(building.name))
					{
						GameObject collider = new GameObject(building.gameObject.name + "Collide");
						// This collider is a trigger, like the glass one, but it is not given a
						// Glass component.
						collider.layer = 2;
						collider.transform.parent = building.gameObject.transform;
						collider.transform.localPosition = Vector3.zero;
						collider.transform.localScale = Vector3.one;
						collider.transform.localRotation = Quaternion.identity;
						collider.hideFlags = HideFlags.DontSave;
						BoxCollider bc = collider.AddComponent<BoxCollider>();
						bc.center = building.mesh.bounds.center;
						bc.size = building.mesh.bounds.size;
						bc.isTrigger = true;
						if(SceneBuilding.IsSmallCollide(building.name))
						{
							bc.size /= 1.5f;
						}
						else if(SceneBuilding.IsBigCollide(building.name))
						{
							bc.size += new Vector3(2, 0, 2);
						}
						else if(SceneBuilding.IsTallCollide(building.name))
						{
							bc.size += new Vector3(0, 4, 0);
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Tests a 0.25-radius sphere against the building collider layer only; with layer 8 the mask
    /// is 1 &lt;&lt; 8 = 256.
    /// </summary>
    public bool IsInRoadBuildBounds(Vector3 pos)
    {
		return Physics.CheckSphere(pos, 0.25f, 1 << buildingColliderLayer);
    }
	
	/// <summary>
	/// Marks the object and all its descendants DontSave, recursing depth first.
	/// </summary>
	public void HideAllChildren(GameObject parent)  
	{
		parent.hideFlags = HideFlags.DontSave;
		foreach(Transform child in parent.transform)
		{
			HideAllChildren(child.gameObject);
		}
	}
	
	/// <summary>
	/// Linear search matching by reference or by Equals; returns null when nothing matches.
	/// </summary>
	public SimpleMaterial GetShareMaterial(SimpleMaterial mat)
	{
		foreach(SimpleMaterial smat in shareMaterials)
		{
			if(smat == mat || smat.Equals(mat))
				return smat;
		}
		return null;
	}
	
	/// <summary>
	/// Returns null when no parser is cached under the name.
	/// </summary>
	public ModelKLD2Parser GetShareParser(string name)
	{
		ModelKLD2Parser parser;
		if(shareParser.TryGetValue(name, out parser))
		{
			return parser;
		}
		return null;
	}
	
	/// <summary>
	/// Returns null when no texture is cached under the name.
	/// </summary>
	public SimpleTexture GetShareTexture(string name)
	{
		SimpleTexture tex;
		if(shareTextures.TryGetValue(name, out tex))
		{
			return tex;
		}
		return null;
	}
	
	public Dictionary<GameObject, UnityEngine.Object> effectAssets;
	
	/// <summary>
	/// Only runs after a successful Initialize. Shared materials are always disposed; with
	/// destoryShare false, textures and parsers are kept but their use counts are zeroed, so the
	/// next Initialize removes those it did not reuse. UnloadUnusedAssets runs last, once every
	/// reference here has been dropped.
	/// </summary>
	public void Dispose(bool destoryShare = true)
	{
		if(!mIsInited)
			return;
		
		if(terrain != null)
		{
			terrain.Dispose();
		}
		if(terrainWalkable != null)
		{
			terrainWalkable.Dispose();
		}
		Resources.UnloadAsset(mapFile);
		if(shareMaterials != null)
		{
			for(int i=0; i<shareMaterials.Count; ++i)
			{
				shareMaterials[i].Dispose();
			}
			shareMaterials = null;
		}
		
		if(destoryShare)
		{
			if(shareTextures != null)
			{
				foreach(SimpleTexture tex in shareTextures.Values)
				{
					tex.Dispose();
				}
				shareTextures = null;
			}
			if(shareParser != null)
			{
				foreach(ModelKLD2Parser parser in shareParser.Values)
				{
					parser.Dispose();
				}
				shareParser = null;
			}
		}
		else
		{
			if(shareTextures != null)
			{
			    foreach (SimpleTexture tex in shareTextures.Values)
			    {
			        tex.useCount = 0;
			    }
			}
		    if(shareParser != null)
			{
			    foreach (ModelKLD2Parser parser in shareParser.Values)
			    {
			        parser.useCount = 0;
			    }
			} 
		}
		
		if(effectAssets != null)
		{
            foreach(GameObject go in effectAssets.Keys)
            {
                // DestroyImmediate also works in edit mode, where Destroy cannot be used.
                DestroyImmediate(go);
            }
            effectAssets = null;
		}
		
		
		terrain = null;
		terrainWalkable = null;
		effectAssets = null;
		waterPrefab = null;
		
		Resources.UnloadUnusedAssets();
		mIsInited = false;
	}
}
