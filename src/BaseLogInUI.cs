/*
 * Binds a login screen built from one UI prefab. Initialite loads the prefab under this object's
 * transform, finds each named child by its path and stores it in a public field, so other code can
 * reach the labels, inputs and buttons directly. The prefab groups its nodes into an
 * account-and-server panel, an all-servers list with two recent-server entries, a change-server
 * panel, a login form and a register form. Every button that is found is wired to the single
 * ButtonClickHandler, and the server list reports to OnContentUpdate and OnContentSelected. The
 * prefab must be loaded before the lookups run, and the base initialization comes last.
 */
using System;
using UnityEngine;

public class BaseLogInUI : UIBase
{
	public UnityEngine.Transform accoutServer;
	public UILabel accountText;
	public UILabel changeServerText;
	public UIZoomButton enterGameBtn;
	public UIEventListener enterGameBtnListener;
	public UILabel changeAccountText;
	public UILabel serverText;
	public UnityEngine.Transform allServers;
	public UILoopDraggablePanel itemList;
	public UIScrollBar scrollBar;
	public UIZoomButton closeButton;
	public UIEventListener closeButtonListener;
	public ServerInfoRender serverInfo1;
	public UISprite checkMark;
	public ServerInfoRender serverInfo2;
	public UISprite checkMark1;
	public UILabel version;
	public UIZoomButton changeActBtn;
	public UIEventListener changeActBtnListener;
	public UITexture bG;
	public UnityEngine.Transform changeServer;
	public UILabel changeServerText1;
	/// <summary>
	/// enterGameBtn1 and changeServerText1 are the ChangeServer panel's nodes of the same name; the
	/// unsuffixed enterGameBtn and changeServerText belong to the AccoutServer panel.
	/// </summary>
	public UIZoomButton enterGameBtn1;
	public UIEventListener enterGameBtn1Listener;
	public UILabel serverText1;
	public UnityEngine.Transform logIn;
	/// <summary>
	/// input is the LogIn form's account field and input1 its Password0 field. input2, input3 and
	/// input4 are the Register form's account, Password0 and Password1 fields.
	/// </summary>
	public UIInput input;
	public UIZoomButton logInBtn;
	public UIEventListener logInBtnListener;
	public UIZoomButton createNewBtn;
	public UIEventListener createNewBtnListener;
	public UnityEngine.Transform password0;
	public UIInput input1;
	public UIZoomButton closeButton1;
	public UIEventListener closeButton1Listener;
	public UnityEngine.Transform register;
	public UIInput input2;
	public UIZoomButton closeButton2;
	public UIEventListener closeButton2Listener;
	public UIZoomButton createNewBtn1;
	public UIEventListener createNewBtn1Listener;
	public UILabel registerTitle;
	public UnityEngine.Transform tips;
	public UILabel loginTips;
	/// <summary>
	/// This is Register/Password0, not the LogIn form's node of the same name, which is held in
	/// password0.
	/// </summary>
	public UnityEngine.Transform password01;
	public UIInput input3;
	public UnityEngine.Transform password1;
	public UIInput input4;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform anchor_Transform = transform;
		// A non-null assetId replaces the default prefab path, so the same field layout can bind
		// to another prefab that keeps these child paths. The prefab has to be loaded first,
		// because every Find below searches its children.
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/LogInUI" : assetId, anchor_Transform, false);
		accoutServer = ObjectUtil.Find<UnityEngine.Transform>("AccoutServer", anchor_Transform);
		accountText = ObjectUtil.Find<UILabel>("AccoutServer/AccountText", anchor_Transform);
		changeServerText = ObjectUtil.Find<UILabel>("AccoutServer/ChangeServerText", anchor_Transform);
		enterGameBtn = ObjectUtil.Find<UIZoomButton>("AccoutServer/EnterGameBtn", anchor_Transform);
		// A button gets a listener only when its lookup returned something; otherwise its Listener
		// field stays unset. onClick is assigned with =, so it replaces any earlier click handler
		// on that GameObject. Every button shares ButtonClickHandler, which receives the clicked
		// GameObject and must use it to tell the buttons apart.
		if( enterGameBtn != null )
		{
			enterGameBtnListener = UIEventListener.Get(enterGameBtn.gameObject);
			enterGameBtnListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		changeAccountText = ObjectUtil.Find<UILabel>("AccoutServer/ChangeAccountText", anchor_Transform);
		serverText = ObjectUtil.Find<UILabel>("AccoutServer/ServerText", anchor_Transform);
		allServers = ObjectUtil.Find<UnityEngine.Transform>("AllServers", anchor_Transform);
		itemList = ObjectUtil.Find<UILoopDraggablePanel>("AllServers/AllServersList/ItemList", anchor_Transform);
		// The list gets its cell prefab path and two callbacks. += adds these alongside any
		// handlers already subscribed instead of replacing them, unlike the onClick assignments.
		itemList.PrefabPath = "Cell/LogInUI_ItemList_Cell";
		itemList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(OnContentUpdate);
		itemList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(OnContentSelected);
		scrollBar = ObjectUtil.Find<UIScrollBar>("AllServers/AllServersList/Scroll Bar", anchor_Transform);
		closeButton = ObjectUtil.Find<UIZoomButton>("AllServers/CloseButton", anchor_Transform);
		if( closeButton != null )
		{
			closeButtonListener = UIEventListener.Get(closeButton.gameObject);
			closeButtonListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		// Each recent-server entry has its own CheckMark child: the first entry's goes to
		// checkMark and the second's to checkMark1.
		serverInfo1 = ObjectUtil.Find<ServerInfoRender>("AllServers/RecentServers/ServerInfo1", anchor_Transform);
		checkMark = ObjectUtil.Find<UISprite>("AllServers/RecentServers/ServerInfo1/CheckMark", anchor_Transform);
		serverInfo2 = ObjectUtil.Find<ServerInfoRender>("AllServers/RecentServers/ServerInfo2", anchor_Transform);
		checkMark1 = ObjectUtil.Find<UISprite>("AllServers/RecentServers/ServerInfo2/CheckMark", anchor_Transform);
		version = ObjectUtil.Find<UILabel>("Anchor/Version", anchor_Transform);
		changeActBtn = ObjectUtil.Find<UIZoomButton>("Anchor/ChangeActBtn", anchor_Transform);
		if( changeActBtn != null )
		{
			changeActBtnListener = UIEventListener.Get(changeActBtn.gameObject);
			changeActBtnListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		bG = ObjectUtil.Find<UITexture>("BG", anchor_Transform);
		changeServer = ObjectUtil.Find<UnityEngine.Transform>("ChangeServer", anchor_Transform);
		changeServerText1 = ObjectUtil.Find<UILabel>("ChangeServer/ChangeServerText", anchor_Transform);
		enterGameBtn1 = ObjectUtil.Find<UIZoomButton>("ChangeServer/EnterGameBtn", anchor_Transform);
		if( enterGameBtn1 != null )
		{
			enterGameBtn1Listener = UIEventListener.Get(enterGameBtn1.gameObject);
			enterGameBtn1Listener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		serverText1 = ObjectUtil.Find<UILabel>("ChangeServer/ServerText", anchor_Transform);
		logIn = ObjectUtil.Find<UnityEngine.Transform>("LogIn", anchor_Transform);
		input = ObjectUtil.Find<UIInput>("LogIn/Account/TextField/Input", anchor_Transform);
		logInBtn = ObjectUtil.Find<UIZoomButton>("LogIn/LogInBtn", anchor_Transform);
		if( logInBtn != null )
		{
			logInBtnListener = UIEventListener.Get(logInBtn.gameObject);
			logInBtnListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		createNewBtn = ObjectUtil.Find<UIZoomButton>("LogIn/CreateNewBtn", anchor_Transform);
		if( createNewBtn != null )
		{
			createNewBtnListener = UIEventListener.Get(createNewBtn.gameObject);
			createNewBtnListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		password0 = ObjectUtil.Find<UnityEngine.Transform>("LogIn/Password0", anchor_Transform);
		input1 = ObjectUtil.Find<UIInput>("LogIn/Password0/TextField/Input", anchor_Transform);
		closeButton1 = ObjectUtil.Find<UIZoomButton>("LogIn/CloseButton", anchor_Transform);
		if( closeButton1 != null )
		{
			closeButton1Listener = UIEventListener.Get(closeButton1.gameObject);
			closeButton1Listener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		register = ObjectUtil.Find<UnityEngine.Transform>("Register", anchor_Transform);
		input2 = ObjectUtil.Find<UIInput>("Register/Account/TextField/Input", anchor_Transform);
		closeButton2 = ObjectUtil.Find<UIZoomButton>("Register/CloseButton", anchor_Transform);
		if( closeButton2 != null )
		{
			closeButton2Listener = UIEventListener.Get(closeButton2.gameObject);
			closeButton2Listener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		createNewBtn1 = ObjectUtil.Find<UIZoomButton>("Register/CreateNewBtn", anchor_Transform);
		if( createNewBtn1 != null )
		{
			createNewBtn1Listener = UIEventListener.Get(createNewBtn1.gameObject);
			createNewBtn1Listener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		registerTitle = ObjectUtil.Find<UILabel>("Register/RegisterTitle", anchor_Transform);
		// The string parameter tips hides the Transform field of the same name, so this. is needed
		// here to store the Register/Tips node.
		this.tips = ObjectUtil.Find<UnityEngine.Transform>("Register/Tips", anchor_Transform);
		loginTips = ObjectUtil.Find<UILabel>("Register/Tips/LoginTips", anchor_Transform);
		password01 = ObjectUtil.Find<UnityEngine.Transform>("Register/Password0", anchor_Transform);
		input3 = ObjectUtil.Find<UIInput>("Register/Password0/TextField/Input", anchor_Transform);
		password1 = ObjectUtil.Find<UnityEngine.Transform>("Register/Password1", anchor_Transform);
		input4 = ObjectUtil.Find<UIInput>("Register/Password1/TextField/Input", anchor_Transform);
		// tips here is the string parameter, not the Transform field set above. The base call runs
		// only after every field has been assigned.
		base.Initialite(buttonType, tips);
	}
}
