// The three scenes the scripts load by name, built in code as the Unity editor would have saved them.
// Art is a blank placeholder: clips and textures have only a name.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Kinds times numbers gives 20 names, from rock_Nomal and rock_Nomal1 through rock_Poison4;
	/// each name must match a public field on both RockJen and Ultimate, since they are set by
	/// reflection below.
	/// </summary>
	static readonly string[] astrRockKinds = { "Nomal", "Hard", "Speed", "Poison" };
	static readonly string[] astrRockNumbers = { "", "1", "2", "3", "4" };

	/// <summary>
	/// Host.Start and scene loads call these builders by name, so the strings must match the names
	/// the scripts load.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("00_Title", BuildTitle);
		Host.RegisterScene("1_Game", BuildGame);
		Host.RegisterScene("2_Result", BuildResult);
	}

	/// <summary>
	/// Parenting happens before SetActive; an inactive object, or one under an inactive parent, is
	/// not live, so it gets no Awake and no Update until it and all its parents are active.
	/// </summary>
	static GameObject Make(string name, GameObject goParent = null, bool bActive = true)
	{
		GameObject go = new GameObject(name);
		if (goParent != null) go.transform.parent = goParent.transform;
		go.SetActive(bActive);
		return go;
	}

	/// <summary>
	/// The object is a root with this one component, and its name is what GameObject.Find and
	/// Describe look for.
	/// </summary>
	static T Add<T>(string name, bool bActive = true) where T : Component
	{
		return Make(name, null, bActive).AddComponent<T>();
	}

	// The camera, the scene mover with its two fades, and Obj_SceneManager pointing at it.
	static GameObject SceneFrame()
	{
		// Objects are created in the order that World.Build awakens them and World.Run updates
		// them, so the frame's objects come before the scene's own in every frame.
		GameObject goCamera = Make("Main Camera");
		goCamera.tag = "MainCamera";
		goCamera.AddComponent<Camera>();
		SceneMoveAToB scptMove = Add<SceneMoveAToB>("Obj_SceneMove");
		// The active ColorSceneIn carries the FadeOut component with bFadeOut set, and the
		// inactive ColorSceneOut carries FadeIn; both durations are 500.
		scptMove.goColorSceneIn = Make("ColorSceneIn");
		scptMove.goColorSceneIn.AddComponent<Image>();
		FadeOut scptOut = scptMove.goColorSceneIn.AddComponent<FadeOut>();
		scptOut.fDuration = 500;
		scptOut.bFadeOut = true;
		scptMove.goColorSceneOut = Make("ColorSceneOut", null, false);
		scptMove.goColorSceneOut.AddComponent<Image>();
		scptMove.goColorSceneOut.AddComponent<FadeIn>().fDuration = 500;
		GameObject goManager = Make("Obj_SceneManager");
		goManager.AddComponent<SceneManagerSkeleton>().scptSceneMoveManager = scptMove;
		// The manager object is returned so that each scene can add its own SceneManager_*
		// component beside the skeleton.
		return goManager;
	}

	// A touch manager for the title's and the results' buttons, which only ask it which touch to
	// read. It stays inactive: its Update would show the game's HUD, which these scenes do not have.
	static UITouchManager TouchIndexes()
	{
		return Add<UITouchManager>("Obj_TouchManager", false);
	}

	static T Button<T>(string name, float x, float y, GameObject goTarget) where T : Component
	{
		// Buttons start inactive; the title turns its own on, and the other scenes hand their
		// buttons to a script that owns them.
		GameObject go = Make(name, null, false);
		go.AddComponent<Image>();
		T scpt = go.AddComponent<T>();
		// T must declare public instance fields named exactly goTarget and v2TouchCenter;
		// otherwise GetField returns null and SetValue throws.
		typeof(T).GetField("goTarget").SetValue(scpt, goTarget);
		typeof(T).GetField("v2TouchCenter").SetValue(scpt, new Vector2(x, y));
		return scpt;
	}

	static void BuildTitle()
	{
		// Only the title builds a sound manager, before SceneFrame, so it is the first object
		// awoken and updated.
		SoundManager scptSound = Add<SoundManager>("Obj_SoundManager");
		scptSound.gameObject.AddComponent<AudioSource>();
		// The array positions match the sound enums: bgm 1 is GAME_BGM and 2 is RESULT_BGM; effect
		// 2 is ROBOT_COLLID, 3 is EffectType.Button and 4 is RESULT_GAMESTART, so reordering these
		// clips changes what each one plays.
		scptSound.adcpBgm = new[] { new AudioClip("bgm_title"), new AudioClip("bgm_game"), new AudioClip("bgm_result") };
		scptSound.adcpEffectSound = new[] { new AudioClip("se_explosion"), new AudioClip("se_pickup"), new AudioClip("se_crash"), new AudioClip("se_button"), new AudioClip("se_gamestart") };
		scptSound.iPlayBgmGameStart = 0;

		GameObject goManager = SceneFrame();
		goManager.AddComponent<SceneManager_Title>();

		titleAnima scptLogo = Add<titleAnima>("Logo");
		scptLogo.gameObject.AddComponent<RawImage>();
		scptLogo.t1 = new Texture("logo1");
		scptLogo.t2 = new Texture("logo2");
		scptLogo.t3 = new Texture("logo3");
		scptLogo.t4 = new Texture("logo4");
		BlinkImage scptBlink = Add<BlinkImage>("Prompt");
		// PromptText is a child of Prompt, and Describe reports whether GameObject.Find still sees
		// it.
		scptBlink.blink = Make("PromptText", scptBlink.gameObject);

		UICircleTouchDir scptStart = Button<UICircleTouchDir>("Btn_Start", 0, -200, goManager);
		scptStart.gameObject.SetActive(true);
		scptStart.stClickInArea = "StartGame";
		// Each call to TouchIndexes makes a separate inactive touch manager for the button it is
		// given to.
		scptStart.scptUIManager = TouchIndexes();
	}

	static void BuildResult()
	{
		GameObject goManager = SceneFrame();
		goManager.AddComponent<SceneManager_Result>();
		Result_txtManager scptTxt = goManager.AddComponent<Result_txtManager>();
		scptTxt.scptSceneManagerSktn = goManager.GetComponent<SceneManagerSkeleton>();
		// The score texts start inactive and are handed to Result_txtManager, along with the next
		// button below.
		scptTxt.txt1stScore = Add<Text>("Txt_1st", false);
		scptTxt.txt2ndScore = Add<Text>("Txt_2nd", false);
		scptTxt.txt3rdScore = Add<Text>("Txt_3rd", false);
		scptTxt.txtScore = Add<Text>("Txt_Score", false);
		UICircleTouchDir scptNext = Button<UICircleTouchDir>("Btn_Next", 0, -250, goManager);
		scptNext.stClickInArea = "ResultNextBtn";
		scptNext.scptUIManager = TouchIndexes();
		scptTxt.goBtn = scptNext.gameObject;
	}

	static GameObject Prefab<T>(string name, string tag = "Untagged", float fRadius = 0f) where T : Component
	{
		// A prefab is never live: it gets no Awake or Update, and Find does not see it until
		// Instantiate copies it.
		GameObject go = Host.MakePrefab(name);
		go.tag = tag;
		go.AddComponent<T>();
		// A radius of 0, the default, leaves the prefab without a collider, as for the particle
		// and cloud prefabs.
		if (fRadius > 0f) go.AddComponent<Collider>().radius = fRadius;
		return go;
	}

	static GameObject Item(string tag)
	{
		// The item's name and tag are the same string, and its collider radius is 8.
		GameObject go = Prefab<ItemMove>(tag, tag, 8f);
		go.AddComponent<ItemCollision>();
		return go;
	}

	static void BuildGame()
	{
		GameObject goManager = SceneFrame();
		GameObject goCamera = GameObject.Find("Main Camera");

		// The player, the model PlayerCoolider looks up by name, and the invulnerability shield.
		PlayerInfo scptPlayer = Add<PlayerInfo>("Obj_Player");
		scptPlayer.fPlayer_MovementSpeed = 0.1f;
		GameObject goPlayerObj = Make("PlayerObj", scptPlayer.gameObject);
		goPlayerObj.tag = "Player";
		// Contacts come from centre distance against summed radii, so the player touches an item
		// within 5 + 8 = 13 units and a rock within 5 + 15 = 20.
		goPlayerObj.AddComponent<Collider>().radius = 5f;
		Make("HarpyEagleLOD1", goPlayerObj);
		// The inactive shield is shared by Ultimate, PlayerCoolider and every RockCollider, and
		// Describe prints it as on while it is active.
		GameObject goShield = Make("Shield", goPlayerObj, false);

		// HUD and buttons, shown once the scene has faded in.
		UITouchManager scptTouch = Add<UITouchManager>("Obj_TouchManager");
		scptTouch.scptSceneManager = goManager.GetComponent<SceneManagerSkeleton>();
		// HUD pieces start inactive, and UITouchManager holds them.
		txtScoreManager scptScore = Add<txtScoreManager>("Txt_Score", false);
		scptScore.gameObject.AddComponent<Text>();
		scptTouch.gotxtScore = scptScore.gameObject;
		scptTouch.goGauge = Add<Image>("Gauge", false).gameObject;
		scptTouch.goGauge.GetComponent<Image>().fillAmount = 0f;
		scptTouch.goGaugeframe = Add<Image>("GaugeFrame", false).gameObject;
		scptTouch.goHpBar = Add<Image>("HpBar", false).gameObject;
		scptPlayer.hpBar = scptTouch.goHpBar;
		GameObject goFever = Add<Image>("Fever", false).gameObject;
		goFever.AddComponent<FadeIn>().fDuration = 500;
		goFever.AddComponent<FadeOut>().fDuration = 500;

		UIManager scptUI = Add<UIManager>("Obj_UIManager");
		scptUI.goCamera = goCamera;
		scptUI.goPlayer = goPlayerObj;
		scptUI.scptPlayerInfo = scptPlayer;
		scptUI.v2MaxPosition = new Vector2(100, 100);
		scptUI.v3CameraOffset = new Vector3(0, 10, -50);
		// The camera is placed at the offset during the build, before any Start or Update runs.
		goCamera.transform.position = scptUI.v3CameraOffset;
		UICircleTouchDir scptLeft = Button<UICircleTouchDir>("Btn_Left", -500, -250, scptUI.gameObject);
		scptLeft.stBeganInArea = "BtnLeft_Began";
		// Chained assignment gives Ended, MovedOut and EndedOut the same message.
		scptLeft.stEndedInArea = scptLeft.stMovedOutArea = scptLeft.stEndedOutArea = "BtnLeft_Out";
		scptLeft.scptUIManager = scptTouch;
		UICircleTouchDir scptRight = Button<UICircleTouchDir>("Btn_Right", -300, -250, scptUI.gameObject);
		scptRight.stBeganInArea = "BtnRight_Began";
		scptRight.stEndedInArea = scptRight.stMovedOutArea = scptRight.stEndedOutArea = "BtnRight_Out";
		scptRight.scptUIManager = scptTouch;
		UICircleTouchFly scptFly = Button<UICircleTouchFly>("Btn_Fly", 450, -220, scptUI.gameObject);
		scptFly.stBeganInArea = "BtnFly_Began";
		scptFly.stEndedInArea = scptFly.stMovedOutArea = scptFly.stEndedOutArea = "BtnFly_Out";
		scptFly.scptUIManager = scptTouch;
		scptTouch.goBtnLeft = scptLeft.gameObject;
		scptTouch.goBtnRight = scptRight.gameObject;
		scptTouch.goBtnFly = scptFly.gameObject;

		// SceneManager_Game sits on the same object as the skeleton that the touch manager was
		// given.
		SceneManager_Game scptGame = goManager.AddComponent<SceneManager_Game>();
		scptGame.scptScoreManager = scptScore;
		scptGame.scptTouchManager = scptTouch;
		goManager.AddComponent<PlayerObserver>().scptPlayerInfo = scptPlayer;
		Ultimate scptUltimate = goManager.AddComponent<Ultimate>();
		scptUltimate.playerManager = goShield;
		scptUltimate.txt = scptScore;
		scptUltimate.PI = scptPlayer;
		scptUltimate.goGauge = scptTouch.goGauge;
		scptUltimate.goFever = goFever;

		PlayerCoolider scptCrash = goPlayerObj.AddComponent<PlayerCoolider>();
		scptCrash.player = scptPlayer;
		scptCrash.playerManager = goShield;
		scptCrash.UL = scptUltimate;
		ItemMeetPlayer scptMeet = goPlayerObj.AddComponent<ItemMeetPlayer>();
		scptMeet.scptPlayerInfo = scptPlayer;
		scptMeet.scptScoreManager = scptScore;
		scptMeet.UL = scptUltimate;
		scptMeet.player_Obj = goPlayerObj.transform;
		scptMeet.bulletEffect = Prefab<particleDestroy>("BulletEffect");
		scptMeet.speedEffect = Prefab<particleDestroy>("SpeedEffect");
		scptMeet.healEffect = Prefab<particleDestroy>("HealEffect");
		scptMeet.coinEffect = Prefab<particleDestroy>("CoinEffect");
		scptMeet.magneticEffect = Prefab<particleDestroy>("MagneticEffect");
		scptMeet.speed_good_Effect = Prefab<ParticleSystem>("SpeedAura");
		scptMeet.magnetic_good_Effect = Prefab<ParticleSystem>("MagneticAura");

		// Shots, pace, scenery, items and coins.
		AttackManager scptAttack = Add<AttackManager>("Obj_AttackManager");
		scptAttack.goPlayer = goPlayerObj;
		scptAttack.goCamera = goCamera;
		// The Bullet tag is what Describe counts as shots; with radius 2, a bullet meets a rock
		// when their centres are within 17 units.
		scptAttack.goBullet = Prefab<AttackBullet>("Bullet", "Bullet", 2f);
		scptAttack.goBullet.GetComponent<AttackBullet>().fBulletSpeed = 500;
		scptAttack.goBullet.GetComponent<AttackBullet>().fDuration = 2000;
		scptAttack.goBullet.AddComponent<BulletDestroy>();
		scptAttack.goBulletPck = Make("Bullets");
		scptAttack.scptUIManager = scptUI;
		scptAttack.fBulletDistance = 20;
		scptAttack.fDuration = 200;
		scptAttack.scptPlayerInfo = scptPlayer;

		GameSpeed scptSpeed = Add<GameSpeed>("Obj_GameSpeed");
		scptSpeed.gameObject.AddComponent<GameSpeedManager>();
		scptUltimate.BM = Add<BackgroundMove>("Obj_Background");
		// Describe prints the local z of Ground, which starts at (0, -150, 0) under the
		// background.
		scptUltimate.BM.goTerrain = Make("Ground", scptUltimate.BM.gameObject);
		scptUltimate.BM.goTerrain.transform.localPosition = new Vector3(0, -150, 0);
		CloudManager scptClouds = Add<CloudManager>("Obj_CloudManager");
		scptClouds.c1 = Prefab<CloudMove>("Cloud1");
		scptClouds.c2 = Prefab<CloudMove>("Cloud2");
		scptClouds.c3 = Prefab<CloudMove>("Cloud3");
		scptClouds.c4 = Prefab<CloudMove>("Cloud4");
		scptClouds.c5 = Prefab<CloudMove>("Cloud5");
		scptClouds.c6 = Prefab<CloudMove>("Cloud6");
		ItemManager scptItems = Add<ItemManager>("Obj_ItemManager");
		scptItems.speedUpItem = Item("speedUpItem");
		scptItems.healUpItem = Item("HealUpItem");
		scptItems.bulletUpItem = Item("bulletUpItem");
		scptItems.magneticItem = Item("magneticItem");
		Add<CoinManager>("Obj_CoinManager").coin = Item("coin");

		// The 20 rocks, parked behind the player until RockJen launches them.
		scptUltimate.RJ = Add<RockJen>("Obj_RockJen");
		scptUltimate.RJ.gameSpeedManager = scptSpeed;
		scptUltimate.RJ.nop = Make("nop");
		// One explosion prefab serves all 20 rocks, through both RockInfo and RockCollider.
		GameObject goExplosion = Prefab<DestroyEff>("RockExplosion");
		foreach (string strKind in astrRockKinds)
		{
			foreach (string strNumber in astrRockNumbers)
			{
				string strName = "rock_" + strKind + strNumber;
				GameObject goRock = Make(strName);
				goRock.tag = strKind;
				goRock.transform.position = new Vector3(0, 0, -500);
				// Poison rocks move along their local +y, so they are turned to head at the player.
				if (strKind == "Poison") goRock.transform.rotation = Quaternion.Euler(-90, 0, 0);
				goRock.AddComponent<Collider>().radius = 15f;
				// Each rock gets its own RockInfo, which its RockMove and RockCollider both point
				// at.
				RockInfo scptInfo = goRock.AddComponent<RockInfo>();
				scptInfo.gameSpeed = scptSpeed;
				scptInfo.destroy_Eff = goExplosion;
				RockMove scptMove = goRock.AddComponent<RockMove>();
				scptMove.Rock = scptInfo;
				scptMove.rockTrans = goRock;
				scptMove.speedManager = scptSpeed;
				RockCollider scptCollider = goRock.AddComponent<RockCollider>();
				scptCollider.score = scptScore.gameObject;
				scptCollider.Rock = scptInfo;
				scptCollider.destroy_Eff = goExplosion;
				scptCollider.playerManager = goShield;
				scptCollider.playerCollider = scptCrash;
				scptCollider.iUltimate = scptUltimate;
				// GetField returns null for a name missing from the class, and SetValue then
				// throws, which stops the whole build.
				typeof(RockJen).GetField(strName).SetValue(scptUltimate.RJ, goRock);
				typeof(Ultimate).GetField(strName).SetValue(scptUltimate, goRock);
			}
		}
	}
}
