/*
 * Shows a hero or monster 3D model, or an equipment or skill icon panel, for a UI widget, under a
 * separate root GameObject that a model camera renders into the widget's screen area. OnDataChange
 * picks the content by the data's runtime type, starts RemoveModel for the old model, then loads a
 * prefab via ShowModel or takes over a model parked by SetModelImportTarget, with AddModel and
 * RemoveModel optionally walking models in and out. Update syncs the root and camera viewport to
 * the widget and drives drag rotation, random clips and StartAnim fades. Coroutines run on a
 * component added to Main.instance and share model and modelTemp.
 */
using UnityEngine;
using System.Collections;

public class UIModelLoader : UITemplate {
	public UILabel textHeroLevel;
	public UILabel textHeroName;
	public AwardStar star;
	public Vector3 modelPosition = Vector3.zero;
	public Vector3 modelAngle = Vector3.zero;
	public Vector3 modelScale = Vector3.one;
	public Vector3 cameraOffest = Vector3.zero;
	public float moveDistance = 5;
	
	public Camera modelCamera;
	bool isTempCamera;
	
	public bool scaleUI;
	Vector3 mBaseCameraPosition;
	Vector3 mBasePosition;
	
	public bool enabledChangeAnim = false;
	private UIWidget mWidget;
	public GameObject root;
	Vector3 mPreMousePosition;
	Vector3 mSizeModelOffest = Vector3.zero;
	public GameObject model;
	/// <summary>
	/// Holds a model on its way out, or one parked for another loader to take over; destroyed when
	/// a newer change or HaltChangeAnim supersedes it.
	/// </summary>
	GameObject modelTemp;
	string oldHeroName;
	/// <summary>
	/// False until the first OnDataChange completes, so the first model appears without the walk-in
	/// animation.
	/// </summary>
	bool dataed = false;
	
	public bool modelAnimationEnabled = true;
	public bool enableRandomAnim = true;
	
	public bool showShadow = true;
	public int shadowType = 1;
	/// <summary>
	/// Named values of shadowType.
	/// </summary>
	public static class UserCameraShadowType
	{
		public const int none = 0;
	}
	public bool isPlayChangeAnim;
	
	/// <summary>
	/// Set on the loader whose model has been handed to another loader, so its next RemoveModel
	/// leaves that model alone.
	/// </summary>
	[HideInInspector]
	public bool isModelImportTarget;
	/// <summary>
	/// The loader whose parked modelTemp this loader adopts on its next OnDataChange; cleared at
	/// the end of that call.
	/// </summary>
	[HideInInspector]
	public UIModelLoader modelImportTarget;
	
	/// <summary>
	/// Reorders a group to match the formation while reusing model objects: for each slot i whose
	/// hero sits at another formation index, the loader at that index adopts slot i's model. For
	/// example, if the hero in slot 0 is third in the formation, items[2] imports from items[0], so
	/// after setData items[0] skips destroying the model and items[2] walks it over instead of
	/// reloading. Every item's shadowType is first set to 0.
	/// </summary>
	public static void GroupChange(UserFormationData formation,UIGroup heroList){
		
		System.Collections.Generic.List<UserHeroData> formationHeros = formation.GetHeros(true);
		for (int i = 0; i < heroList.items.Count; i++) {
			UIModelLoader model = heroList.items[i].GetComponent<UIModelLoader>();
			model.shadowType = 0;
		}
		if (heroList.datas != null && heroList.datas.Count > 0) {
			for (int i = 0; i < heroList.items.Count; i++) {
				int index = formationHeros.IndexOf(heroList.datas[i] as UserHeroData);			
				if(index!=-1&&index!=i&&heroList.datas[i]!=null){
					UIModelLoader a = heroList.items[i].GetComponent<UIModelLoader>();
					UIModelLoader b = heroList.items[index].GetComponent<UIModelLoader>();
					b.SetModelImportTarget(a);
				}
			}
		}
		// setData must come after the import links, because each loader's OnDataChange consumes
		// modelImportTarget and isModelImportTarget.
		heroList.setData(formationHeros);
	}
	
	HeroShadow shadow;
	bool mIsMouseDown;
	BoxCollider collide;
	float animStartTime;
	float animDurTime;
	string animType;
	float animStartValue;
	float animEndValue;
	
	/// <summary>
	/// Hosting coroutines on Main's object keeps them running while this widget is disabled, since
	/// Unity stops a component's coroutines when its GameObject deactivates; Terminate destroys it.
	/// </summary>
	MonoBehaviour corout;
	
	int lastHeroId;
	
	/// <summary>
	/// Drag shake counter: DealTheAngle adds 10 for each fast drag step and Update removes 1 per
	/// frame; above 100 it plays "stun".
	/// </summary>
	float tempSum =0;
	float y1= 0;
	float y2= 0;
	Vector3 offset = new Vector3();
	ElementInfo equipPanel;
	
	protected override void Initialite() {
		base.Initialite();
		
		corout = Main.instance.gameObject.AddComponent<MonoBehaviour>();
		// Without an assigned camera a ClipCamera prefab is instantiated; only such a temporary
		// camera has its viewport fitted to the widget in Update, and is enabled, disabled and
		// destroyed with this loader.
		if(modelCamera==null){
			isTempCamera = true;
			modelCamera = (Instantiate(Assets.Load("Prefabs/Camera/ClipCamera")) as GameObject).camera;
		}
		mBaseCameraPosition = modelCamera.transform.localPosition;
		mBasePosition = transform.localPosition;
		mWidget = GetComponent<UIWidget>();
		// The root is a separate scene object, not a child of the widget, so Update must copy
		// position, angle and scale onto it each frame.
		root = new GameObject();
		root.name = name;
		if(textHeroLevel!=null){
			textHeroLevel.text = string.Empty;
		}
		if(textHeroName!=null){
			textHeroName.text = string.Empty;
		}
		if(star!=null){
			star.SetLevelStarCount(0);
		}
		onDataChangeWhenSame = false;
	}
	
	/// <summary>
	/// Returns the model if present, otherwise the equipment panel, otherwise null;
	/// WaitForModelLoad polls this.
	/// </summary>
	public GameObject GetBody(){
		if(model!=null)
			return model;
		if(equipPanel!=null){
			return equipPanel.gameObject;
		}
		return null;
	}
	
	public void SetModelAnimationEnabled(bool v){
		modelAnimationEnabled = v;
		if(model){
			model.animation.enabled = v;
		}
	}
	
	public void SetOffset(float xPosition){
		offset = new Vector3(xPosition,0,0);
	}
	
	void OnEnable(){
		if(root!=null)
			root.SetActive(true);
		if(isTempCamera){
			modelCamera.enabled = true;
		}
		if(model!=null){
			// 添加重播 否则若不重播则 视图有所缺失
			model.animation.enabled = false;
			model.animation.enabled = true;
		}
		RemoveStunEffect();
	}
	
	/// <summary>
	/// Stops any in-flight walk animation first so the model is left at rest before the root is
	/// hidden.
	/// </summary>
	void OnDisable(){
		HaltChangeAnim();
		if(isTempCamera&&modelCamera!=null){
			modelCamera.enabled = false;
		}
		if(root!=null)
			root.SetActive(false);
	}
	
	/// <summary>
	/// Parks target's current model in target.modelTemp and records target, so this loader's next
	/// OnDataChange takes the object over; a target without a model is ignored. Any earlier
	/// leftover in target.modelTemp is stopped and destroyed first.
	/// </summary>
	public void SetModelImportTarget(UIModelLoader target){
		
		if( target.model == null )
			return;
		
		target.isModelImportTarget = true;
		if(target.modelTemp!=null){
			iTween.Stop( target.modelTemp );
			Destroy(target.modelTemp);
		}
		target.modelTemp = target.model;
		target.model = null;
		modelImportTarget = target;
	}
	
	ParticleFollow magic;
	
	/// <summary>
	/// Expects model to be set; callers PlayAnim and CrossFadeAnim check it. The magic guard keeps
	/// a single stun effect, following the model at head height and sized to its collider.
	/// </summary>
	void AddStunEffect(){
		if(magic!=null)
			return;
		magic = ParticleObjMgr.Instance.CreateParticleFollow("Prefabs/Effect/BuffEffects/xuanyun/xuanyun",true);
		if(magic!=null){
			magic.AddTo(root.transform);
			magic.SetTarget(model.transform,GetHeaderOffest(),true,0);
			magic.SetLayer(model.layer);
			magic.Scale(GetEffectScale());
			magic.Play(-1f);
		}
	}
	
	void RemoveStunEffect(){
		if(magic == null)
			return;
		magic.Destory(1);
		magic = null;
	}
	
	/// <summary>
	/// Puts the effect 0.1 above the top of the model's box collider: center.y 1 and size.y 2 give
	/// 1 + 1 + 0.1 = 2.1 units up.
	/// </summary>
	Vector3 GetHeaderOffest(){
		if(collide==null)
			return Vector3.zero;
		var y = collide.center.y + collide.size.y/2 + 0.1f;
		return Vector3.up * y;
	}
	
	/// <summary>
	/// Uses the collider's horizontal diagonal, never below 1: sizes x 3 and z 4 give a scale of 5.
	/// </summary>
	float GetEffectScale(){
		if(collide==null)
			return 1;
		return Mathf.Max(1, Mathf.Sqrt(collide.size.x*collide.size.x+collide.size.z*collide.size.z));
	}
	
	/// <summary>
	/// With anim the labels and stars fade over one second, otherwise their alpha is set at once.
	/// </summary>
	public void ShowHeader(bool toggle, bool anim = false){
		var toAlpha = toggle?1:0f;
		if(textHeroName != null){
			if(anim)
				TweenAlpha.Begin( textHeroName.gameObject, 1, toAlpha);
			else
				textHeroName.alpha = toAlpha;
		}
		if(textHeroLevel != null){
			if(anim)
				TweenAlpha.Begin( textHeroLevel.gameObject, 1, toAlpha);
			else
				textHeroLevel.alpha = toAlpha;
		}
		if(star != null){
			if(anim)
				TweenAlpha.Begin( star.widget.gameObject, 1, toAlpha);
			else
				star.widget.alpha = toAlpha;
		}
	}
	
	void OnClick(){
		if(enableRandomAnim)
			PlayRandomAnim();
	}
	
	void OnPress(bool v){
		if(v){
			mIsMouseDown = true;
			mPreMousePosition = Input.mousePosition;
		}
		else
		{
			mIsMouseDown = false;
			
		}
	}
	
	public void ToggleModelVisible(bool toggle){
		if( model != null)
			NGUITools.SetLayer(model,toggle ? modelCamera.gameObject.layer : 31);
		if( equipPanel != null)
			NGUITools.SetLayer(equipPanel.gameObject,toggle ? modelCamera.gameObject.layer : 31);
	}
	
	public void ToggleShadowVisible(bool toggle){
		if(shadow!=null)
			NGUITools.SetLayer(shadow.gameObject, toggle ? this.gameObject.layer : 31);
	}
	
	void Update() {
		
		// Nothing is updated while the login UI exists.
		if(LogInUI.Instance!=null)
			return;
		if(scaleUI){
			// scaleUI multiplies the recorded base position and a unit scale by the UI camera's
			// orthographic size.
			transform.localPosition = mBasePosition * UICamera.mainCamera.orthographicSize;
			transform.localScale = Vector3.one * UICamera.mainCamera.orthographicSize;
		}
		root.transform.position = modelPosition + mSizeModelOffest + cameraOffest;
		root.transform.eulerAngles = modelAngle;
		// Component-wise product, so the widget's own scale also scales the model.
		root.transform.localScale = new Vector3(modelScale.x*transform.localScale.x,modelScale.y*transform.localScale.y,modelScale.z*transform.localScale.z);
		if(equipPanel!=null&&modelAnimationEnabled){
			// Bobs the panel's first child up and down 5 units with a sine of time.
			equipPanel.transform.GetChild(0).transform.localPosition = Vector3.up*Mathf.Sin(Time.time)*5;
		}
		if(isTempCamera&&mWidget){
			var camSize = UIManager.RootCamera.camera.orthographicSize;
			var corners = mWidget.worldCorners;
			// The widget's bottom-left and top-right world corners are divided by the UI camera
			// size, x is scaled by height over width, and both are mapped from -1..1 to a 0..1
			// viewport. For example, with size 1 on a 1280x720 screen and corners at (-0.5,-0.5)
			// and (0.5,0.5), x becomes -0.28125 to 0.28125, giving rect x 0.359, y 0.25, width
			// 0.281, height 0.5.
			var max = corners[0]/camSize;
			var min = corners[2]/camSize;
			var rect = Rect.MinMaxRect(max.x/(float)Screen.width*Screen.height, max.y, min.x/(float)Screen.width*Screen.height, min.y);
			rect.x = (rect.x + 1 ) / 2.0f;
			rect.y = (rect.y + 1 ) / 2.0f;
			rect.width = rect.width * 0.5f;
			rect.height = rect.height * 0.5f;
			modelCamera.rect = rect;
			
			modelCamera.transform.localPosition = mBaseCameraPosition + cameraOffest;
		}
		// ShowModel leaves a fresh model inactive; this reactivates it on the next frame.
		if(model!=null)
			model.SetActive(true);
		// Roughly a 1 in 1000 chance per frame.
		if(Random.Range(0,1000)<1&&enableRandomAnim)
			PlayRandomAnim();
		if(mIsMouseDown && model!=null){
			var d = Input.mousePosition - mPreMousePosition;
			var t = model.transform;
			var angle = t.eulerAngles;
			// A drag across the full screen width turns the model 640 degrees; 100 pixels on a
			// 1280-wide screen turns it 50 degrees the other way.
			angle.y -= d.x/Screen.width * 640;
			t.eulerAngles = angle;
			mPreMousePosition = Input.mousePosition;
			
			DealTheAngle(angle.y);
		}		
		
		if(tempSum > 0){
			tempSum--;
		}
		// Advances the StartAnim fade: alpha is interpolated from start to end over dur seconds
		// and written to the named color property with white RGB, and the fade ends once t reaches
		// 1.
		if(animType!=null){
			float t = Mathf.Clamp01((Time.time - animStartTime)/animDurTime);
			float a = animStartValue + (animEndValue - animStartValue)*t;
			SetColor( animType, new Color(1,1,1,a));
			if( t>=1 )
				animType = null;
		}
	}
	
	/// <summary>
	/// Counts a step as fast when the Y angle moved more than 50 degrees since the last drag frame.
	/// Because Update subtracts 1 after each +10, twelve fast frames in a row are needed: 9 × 11 +
	/// 1 = 100 is not above 100, while 9 × 12 + 1 = 109 is.
	/// </summary>
	private void DealTheAngle(float y){
		y1 = y2;
		y2 = y;
		if(Mathf.Abs(y2-y1) > 50){
			tempSum = tempSum + 10;
		}
		
		if(tempSum > 100){
			tempSum = 0;
			CrossFadeAnim("stun");
		}
	}
	
	/// <summary>
	/// For example start 0, end 1, dur 0.5 gives alpha 0.5 at 0.25 seconds.
	/// </summary>
	public void StartAnim( string type, float start, float end, float dur ){
		this.animType =type;
		this.animStartTime = Time.time;
		this.animStartValue = start;
		this.animEndValue = end;
		this.animDurTime = dur;
	}
	
	/// <summary>
	/// Requires a shadow to have been created by OnDataChange or ShowModel.
	/// </summary>
	public void ToggleShadow(bool v){
		this.shadow.gameObject.SetActive(v);
	}
	
	/// <summary>
	/// With no separate level label the level is folded into the name label with color codes.
	/// </summary>
	public void UpdateInfo(){
		if(textHeroName != null){
			UserHeroData hero = data as UserHeroData;
			if(textHeroLevel == null && hero != null)
				textHeroName.text = "[ffdd00]Lv."+hero.level + " [ffffff]"+hero.GetName();
			else
				textHeroName.text = hero == null?string.Empty : hero.GetName();
		}		
	}
	
	/// <summary>
	/// Yields frames until GetBody returns a model or panel.
	/// </summary>
	public IEnumerator WaitForModelLoad(){
		while(GetBody()==null){
			yield return new WaitForEndOfFrame();
		}
	}
	
	protected override void OnDataChange(object data){
		UserEquipData userEquip = data as UserEquipData;
		UserSkillData userSkill = data as UserSkillData;
		EquipInfoData equip = data as EquipInfoData;
		SkillInfoData skill = data as SkillInfoData;
		UserHeroData userHero = data as UserHeroData;
		HeroInfoData info = data as HeroInfoData;
		
		MonsterInfoData monsterInfo = data as MonsterInfoData;
		string newHeroName = data as string;
		
		// Model name precedence is the string data itself, then the hero's info, then the monster
		// info.
		if(info == null && userHero != null){
			
			info = userHero.GetInfo();
			lastHeroId = info.id;
		}
		
		if(newHeroName == null && info != null){
			newHeroName = info.GetModelName();
		}
		
		if(newHeroName == null && monsterInfo != null){
			newHeroName = monsterInfo.GetModelName();
		}
		
		if(textHeroName != null){
			if(textHeroLevel == null && userHero != null && info != null)
				textHeroName.text = "[ffdd00]Lv."+userHero.level + " [ffffff]"+info.name;
			else
				textHeroName.text = data is IPackageData ? (data as IPackageData).GetName() : string.Empty;
		}
		if(textHeroLevel!=null){
			if(userHero != null)
				textHeroLevel.text = "Lv."+userHero.level;
			else
				textHeroLevel.text = string.Empty;
		}
		if(star!=null){
			if(data is IPackageData){
				star.SetLevelStarCount((data as IPackageData).GetStar());
			}else{
				star.SetLevelStarCount(0);
			}
			
		}
		
		// Equipment and skill data show the icon panel, created once and reused, with a shadow
		// from HeroShadow.Begin at type 0 and scale 2; the old model is removed and the method
		// returns early, so import links and dataed stay untouched.
		if( userEquip != null || userSkill != null ||equip!=null||skill!=null){
			if(equipPanel==null){
				//设置模型显示的位置与层级
				equipPanel = (Instantiate(Assets.Load("Prefabs/Gui/Common/HeroPanelItemIcon")) as GameObject).GetComponent<ElementInfo>();
				Util.AddChild(root.transform,equipPanel.transform);
				NGUITools.SetLayer(equipPanel.gameObject,modelCamera.gameObject.layer);
			}
			equipPanel.data = data;
			shadow = HeroShadow.Begin(root.transform,0);
			shadow.gameObject.SetActive(showShadow);
			shadow.SetScale(2);
			NGUITools.SetLayer(shadow.gameObject, modelCamera.gameObject.layer);
			Util.AddChild(root.transform,shadow.transform);
			corout.StartCoroutine(RemoveModel(enabledChangeAnim));
			return;
		}else{
			if(equipPanel!=null){
				Destroy(equipPanel.gameObject);equipPanel = null;
			}
		}
		
		// HaltChangeAnim stops every coroutine on corout, so it must run before RemoveModel and
		// the load below are started.
		HaltChangeAnim();
		
		// RemoveModel runs synchronously up to its first yield, so the old model is already parked
		// or destroyed before model is reassigned below.
		corout.StartCoroutine(RemoveModel(enabledChangeAnim));
		oldHeroName = newHeroName;
		if(newHeroName!=null){
			
			if(modelImportTarget != null) {
				
				// The adopted model keeps its world position and walks from there; AddModel reads
				// modelImportTarget before its first yield, so it still sees it set and skips the
				// off-screen start position.
				model = modelImportTarget.modelTemp;
				modelImportTarget.modelTemp = null;
				
				model.transform.parent = root.transform;
				
				corout.StartCoroutine(AddModel(enabledChangeAnim));
				
			} else {
				// dataed is false on the first call, so the first model appears in place; later
				// ones walk in only if enabledChangeAnim is also true.
				corout.StartCoroutine(ShowModel(newHeroName,dataed));
			}	
			
		}
		
		modelImportTarget = null;
		this.isModelImportTarget = false;
		
		dataed = true;
	}
	
	/// <summary>
	/// model stays null and isPlayChangeAnim true while the prefab loads, which blocks random
	/// clips. In asset bundle mode the bundle is loaded first.
	/// </summary>
	public IEnumerator ShowModel(string heroName,bool useAnim){
		
		model = null;
		isPlayChangeAnim = true;
		string resId = "Prefabs/Model/" + heroName;
		if(Assets.useAssetBoundle) yield return corout.StartCoroutine(ResMgr.Instance.LoadAssetBundle(resId, false, -1));
		UnityEngine.Object modelAsset = ResMgr.Instance.LoadResAndClear(resId,false);
		if(modelAsset!=null){
			model = Instantiate(modelAsset) as GameObject;
			model.SetActive(true);
			NGUITools.SetLayer(model,modelCamera.gameObject.layer);
			collide = model.GetComponentInChildren<BoxCollider>();
			Util.AddChild(root.transform,model.transform);
			shadow = HeroShadow.Begin(root.transform,shadowType);
			shadow.gameObject.SetActive(showShadow);
			shadow.SetTarget(model.transform);
			NGUITools.SetLayer(shadow.gameObject, modelCamera.gameObject.layer);
			Util.AddChild(model.transform,shadow.transform);
			model.transform.localScale = Vector3.one;
			if(collide!=null){
				// With a temporary camera, models 2 units or taller are scaled to height 2: a
				// collider size.y of 4 gives scale 0.5; shorter ones stay at 1.
				if(isTempCamera){
					if(collide.size.y>=2f){
						model.transform.localScale = Vector3.one*2/collide.size.y;
					}
				}
			}
			// "stand" and "stun" loop; "idle" and "win" play once, so PlayAnim's queued "stand"
			// follows them.
			model.animation.clip = model.animation.GetClip("stand");
			model.animation.playAutomatically = true;
			model.animation["stand"].wrapMode = WrapMode.Loop;
			if(model.animation["stun"]!=null){
				model.animation["stun"].wrapMode = WrapMode.Loop;
			}
			if(model.animation["idle"]!=null){
				model.animation["idle"].wrapMode = WrapMode.Once;
			}
			if(model.animation["win"]!=null){
				model.animation["win"].wrapMode = WrapMode.Once;
			}
			// AlwaysAnimate keeps child animations running even when Unity would cull them as
			// off-screen.
			foreach(Animation anim in model.GetComponentsInChildren<Animation>(true)){
				anim.cullingType = AnimationCullingType.AlwaysAnimate;
			}
			model.SetActive(false);
				
		}
		isPlayChangeAnim = false;
		
		if(useAnim)
			corout.StartCoroutine(AddModel(enabledChangeAnim));
	}
	
	/// <summary>
	/// Plays the clip immediately and queues "stand" to return to; "stun" adds the head effect and
	/// any other clip removes it. Missing clips are ignored but still toggle the effect.
	/// </summary>
	public void PlayAnim(string anim){
		if(model==null)
			return;
		
		if(anim=="stun")
			this.AddStunEffect();
		else
			this.RemoveStunEffect();
		
		if(model.animation[anim]!=null){
			model.animation.Play(anim);
			model.animation.PlayQueued("stand");
		}
	}
	
	/// <summary>
	/// Requires a model; lets "win" loop until switched back.
	/// </summary>
	public void ToggleWinLoop(bool v){
		if(model.animation[ "win" ]!=null){
			if(v)
				model.animation["win"].wrapMode = WrapMode.Loop;
			else 
				model.animation["win"].wrapMode = WrapMode.Once;
		}
	}
	
	/// <summary>
	/// Same as PlayAnim but blends into the clip and then into "stand".
	/// </summary>
	public void CrossFadeAnim(string anim){
		if(model==null)
			return;
		
		if(anim=="stun")
			this.AddStunEffect();
		else
			this.RemoveStunEffect();
		
		if(model.animation[anim]!=null)
		{
			model.animation.CrossFade(anim);
			model.animation.CrossFadeQueued("stand");
		}
	}
	
	public void PlayRandomAnim() {
		// Only starts from "stand" or "stun" and not during a walk or load; from "stun" it blends,
		// otherwise it cuts.
		if(model == null||!(model.animation.IsPlaying("stand")||model.animation.IsPlaying("stun"))||isPlayChangeAnim)
			return;
		string[] anim = {"idle","win","attack","skill_1A"};
		var ranAnim = anim[Random.Range(0,anim.Length)];
		if(model.animation.IsPlaying("stun")){
			CrossFadeAnim(ranAnim);
		} else {
			PlayAnim(ranAnim);
		}
	}

	/// <summary>
	/// Changes only renderers whose shared material uses "Unlit/Texture" unless all is true;
	/// reading render.material gives each renderer its own material instance.
	/// </summary>
	public void SetShader( Shader shader, bool all = false){
		if(model == null)
			return;
		foreach(Renderer render in model.GetComponentsInChildren<Renderer>(true)){
			if(render.sharedMaterial.shader.name == "Unlit/Texture" || all){
				render.material.shader = shader;
			}
		}
	}
	
	public void SetColor(string p,Color v){
		if(model!=null){
			foreach(Renderer render in model.GetComponentsInChildren<Renderer>(true)){
				if(render.sharedMaterial!=null)
					render.material.SetColor(p,v);
			}
		}
		// The renderer loop only covers the model, so for the icon panel "_Color" alpha goes to
		// its UIPanel.
		if(equipPanel!=null&&p == "_Color"){
			var panel = equipPanel.GetComponent<UIPanel>();
			panel.alpha = v.a;
		}
	}
	
	public void SetFloat(string p, float v){
		if(model!=null){
			foreach(Renderer render in model.GetComponentsInChildren<Renderer>(true)){
				if(render.sharedMaterial!=null)
					render.material.SetFloat(p,v);
			}
		}
	}
	
	/// <summary>
	/// Destroying corout also stops the coroutines running on it.
	/// </summary>
	protected override void Terminate() {
		Destroy(corout);
		if(isTempCamera&&modelCamera!=null){
			Destroy(modelCamera.gameObject);
		}
		ClearModel();
		Destroy(root);
		base.Terminate();
	}
	
	
	/// <summary>
	/// Runs only when there is a model and anim is true. A new model starts moveDistance to the
	/// right of the root facing -90 degrees; an adopted one starts where it stands.
	/// </summary>
	IEnumerator AddModel(bool anim){
		if(model == null || !anim)
			yield break;
		
		this.isPlayChangeAnim = true;
		
		if(modelImportTarget == null) {
			model.transform.position = root.transform.position + Vector3.right*moveDistance;
			model.transform.eulerAngles = new Vector3(0,-90,0);
		}
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		iTween.LookTo(model,iTween.Hash("looktarget",root.transform,"time",0.2f,"easeType",iTween.EaseType.linear));
		model.gameObject.SetActive(true);
		model.animation.CrossFade("run");
		// Duration is the model's local offset divided by 5, so an offset of 5 takes one second.
		var time = model.transform.localPosition.magnitude/5;
		iTween.MoveTo(model,iTween.Hash("position",root.transform.position,"time",time,"easeType",iTween.EaseType.linear));
		
		yield return new WaitForSeconds( time );

		// Checks model again because a newer change or HaltChangeAnim may have cleared it during
		// the wait.
		if(model != null) {
			iTween.RotateTo(model,iTween.Hash("rotation",modelAngle,"time",0.2f,"easeType",iTween.EaseType.linear));

			model.animation.CrossFade("stand");
		}
		
		this.isPlayChangeAnim = false;
	}
	
	/// <summary>
	/// Acts only during a walk or load: snaps the model to the root at modelAngle, plays "stand",
	/// destroys any outgoing modelTemp and stops all coroutines on corout.
	/// </summary>
	void HaltChangeAnim(){
		if(model!=null && this.isPlayChangeAnim){
			iTween.Stop(model);
			model.transform.localPosition = Vector3.zero;
			model.transform.eulerAngles = modelAngle;
			model.animation.Play("stand");
			if(modelTemp!=null){
				iTween.Stop(modelTemp);
				Destroy(modelTemp);
				modelTemp = null;
			}
			corout.StopAllCoroutines();
			this.isPlayChangeAnim = false;
		}
	}
	
	/// <summary>
	/// A loader whose model was handed off only clears its flag. Otherwise the model is destroyed
	/// at once, or with anim parked in modelTemp, turned to -90 degrees and walked moveDistance
	/// left over moveDistance/5 seconds, then destroyed after a fixed one-second wait.
	/// </summary>
	IEnumerator RemoveModel(bool anim){
		if(isModelImportTarget) {
			isModelImportTarget = false;
			yield break;
		}
		
		if(model!=null){
			
			if(anim){
				if(modelTemp!=null) {
					// 若当前模型动画没来得及做完，将其停掉
					iTween.Stop(modelTemp);
					Destroy(modelTemp);
				}
				
				RemoveStunEffect();
				
				modelTemp = model;
				model = null;
		
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				yield return new WaitForEndOfFrame();
				
				// A newer change or HaltChangeAnim may have destroyed modelTemp during the three
				// frames.
				if(modelTemp == null) {
					yield break;
				}
				
				modelTemp.animation.CrossFade("run");
				iTween.RotateTo(modelTemp,iTween.Hash("rotation",new Vector3(0,-90,0),"time",0.2f,"easeType",iTween.EaseType.linear));
				iTween.MoveTo(modelTemp,iTween.Hash("position",modelTemp.transform.position - Vector3.right*moveDistance ,"time",moveDistance/5,"easeType",iTween.EaseType.linear));
				
				yield return new WaitForSeconds(1f);
				Destroy(modelTemp);
				modelTemp = null;
				Resources.UnloadUnusedAssets();
			}else {
				Destroy(model);
				model = null;
				Resources.UnloadUnusedAssets();
			}
		}
	}
	
	/// <summary>
	/// Used by Terminate to destroy both the current and any outgoing model.
	/// </summary>
	void ClearModel(){
		if(model!=null){
			Destroy(model);
			model = null;
		}
		if(modelTemp!=null){
			Destroy(modelTemp);
			modelTemp = null;
		}
		Resources.UnloadUnusedAssets();
	}

}
