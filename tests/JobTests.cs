/*
 * Tests that drive the game's scenes through a simulated Unity host and check menus, the save,
 * sound and battle behaviour. Load resets the shared static state (save file, Quan_Ju flags,
 * platform, screen height, time and log), loads scene 0, then optionally a level, and runs one
 * frame. Each test then clicks, waits or sends messages, and checks the outcome through scene
 * lookups, Debug.logged and PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	// A fresh save with the given keys set, the loading screen, then the level.
	static void Load(int level, params string[] saved)
	{
		// A new temporary file gives an empty save, so only the keys passed in saved exist, each
		// stored as 1.
		PlayerPrefs.file = Path.GetTempFileName();
		foreach (string key in saved) PlayerPrefs.SetInt(key, 1);
		Quan_Ju.bool_屏蔽界面操控 = Application.quitted = false;
		// Levels 1 to 5 map to index 0 to 4, and anything else, such as 0 or 6, gives 0; for
		// example, Load(3) sets 2.
		Quan_Ju.int_所选关卡ID = level > 0 && level < 6 ? level - 1 : 0;
		Application.platform = RuntimePlatform.Android;
		Screen.height = 480;
		Time.time = 0.0f;
		Debug.logged.Clear();
		// Scene 0 always loads first, so its save reading runs before any level; level 0 skips the
		// second load.
		Scenes.Load(0);
		if (level != 0) Scenes.Load(level);
		Host.Frame();
	}

	static bool Shown(string name) { return Scenes.Find(name); }
	static Color Colour(string name) { return Scenes.Find(name).GetComponent<Renderer>().material.color; }
	static DF_Da_Tan_Ke Enemy() { return Scenes.Find("敌方坦克").GetComponent<DF_Da_Tan_Ke>(); }
	/// <summary>
	/// Waits 1.5 seconds, then reports whether a muzzle flash clone exists.
	/// </summary>
	static bool Fires() { Scenes.Wait(1.5f); return Shown("开火火花(Clone)"); }
	static string Text(string name) { return Scenes.Find(name).GetComponent<TextMesh>().text; }

	static void KillAll()
	{
		// Each pass sends 100 damage to whichever "敌方坦克" Find returns, then runs a frame so the
		// destroyed tank leaves the scene before the next lookup; a tank that survives the hit
		// keeps this loop running forever.
		while (Shown("敌方坦克")) { Scenes.Find("敌方坦克").SendMessage("Bg_被攻击", 100); Host.Frame(); }
	}

	[Fact]
	public void LoadingScreenReadsSaveCyclesHintThenLoadsMenu()
	{
		Load(0, "选车卡开启3");
		Assert.True(Quan_Ju.bool_选车卡开启_sz[3]);
		Scenes.Wait(0.25f);
		Assert.Equal("加载中.", Text("加载提示"));
		Scenes.Wait(0.25f);
		Assert.Equal("加载中..", Text("加载提示"));
		Scenes.Wait(1.6f);
		// After about 2.1 seconds in all, the loading scene has switched to scene 6.
		Assert.Equal(6, Application.loadedLevel);
		Host.Frame();
		Camera camera = Scenes.Find("界面摄像机").GetComponent<Camera>();
		ZJM_She_Xian_Ji sxj = camera.gameObject.GetComponent<ZJM_She_Xian_Ji>();
		// Button roots sit at the bottom viewport corners, 0.4 units in front of the camera.
		Assert.Equal(camera.ViewportToWorldPoint(new Vector3(0, 0, 0.4f)), sxj.trans_是键根轴_sz[0].position);
		Assert.Equal(camera.ViewportToWorldPoint(new Vector3(1, 0, 0.4f)), sxj.trans_否键根轴_sz[0].position);
	}

	[Fact]
	public void ClickIsIgnoredWhileBlockedAndTapsWorkOnIPhone()
	{
		Load(6);
		// With the block flag set, a click must have no effect.
		Quan_Ju.bool_屏蔽界面操控 = true;
		Scenes.Click("帮助");
		Assert.False(Shown("帮助面板"));
		Quan_Ju.bool_屏蔽界面操控 = false;
		Application.platform = RuntimePlatform.IPhonePlayer;
		Scenes.Click("帮助");
		Assert.True(Shown("帮助面板"));
	}

	[Fact]
	public void MenuButtonPlaysSoundAndShowsOnlyItsPanel()
	{
		Load(6);
		Scenes.Click("关于");
		Assert.Contains(Debug.logged, l => l.StartsWith("按钮声音 plays"));
		Assert.True(Shown("关于面板"));
		Assert.False(Shown("主选单"));
		Scenes.Click("返回");
		Scenes.Click("退出");
		Assert.True(Shown("退出游戏确认面板") && Shown("主选单"));
	}

	[Fact]
	public void BackKeyStepsBackFromEachKindOfPanel()
	{
		Load(6);
		Scenes.Esc();
		Assert.True(Shown("退出游戏确认面板") && Shown("主选单"));
		Scenes.Esc();
		Assert.False(Shown("退出游戏确认面板"));
		Scenes.Click("开始");
		Scenes.Click("进入战场");
		Scenes.Esc();
		Assert.True(Shown("战车选择界面"));
		Scenes.Esc();
		Assert.True(Shown("主选单") && !Shown("战车选择界面"));
	}

	[Fact]
	public void UiCameraViewWidensBelowRatioOnePointSix()
	{
		Load(6);
		Camera camera = Scenes.Find("界面摄像机").GetComponent<Camera>();
		Screen.height = 600;
		Host.Frame();
		// A height of 600 gives a field of view of 73, and 480 gives 60.
		Assert.Equal(73.0f, camera.fieldOfView);
		Screen.height = 480;
		Host.Frame();
		Assert.Equal(60.0f, camera.fieldOfView);
	}

	[Fact]
	public void MoreGamesAsksTheAdSdkOnce()
	{
		Load(6);
		Scenes.Click("更多游戏");
		Scenes.Wait(0.2f);
		// Assert.Single fails on two log entries, so a repeated request within 0.2 seconds is
		// caught.
		Assert.Single(Debug.logged.FindAll(l => l == "PelmeNixAndroid.ShowMoreGames"));
	}

	[Fact]
	public void ConfirmedExitSavesAndQuits()
	{
		Load(6);
		Quan_Ju.bool_关卡开启_sz[3] = true;
		Scenes.Click("退出");
		Scenes.Click("是");
		Assert.True(Application.quitted);
		Assert.Equal(1, PlayerPrefs.GetInt("关卡开启3", 0));
	}

	[Fact]
	public void CardsShowTheSaveAndTheSelectedCardPicksTheButton()
	{
		Load(6, "选车卡开启1");
		Scenes.Click("开始");
		Assert.Equal(Color.white, Colour("选车卡1"));
		Assert.Equal(Color.gray, Colour("选车卡2"));
		Scenes.Click("选车卡2");
		Assert.True(Shown("购买战车") && !Shown("进入战场"));
		Scenes.Click("选车卡1");
		Assert.True(Shown("进入战场") && !Shown("购买战车"));
	}

	[Fact]
	public void ConfirmedPurchaseUnlocksAndSavesTheSelectedCard()
	{
		Load(6);
		Scenes.Click("开始");
		Scenes.Click("选车卡2");
		Scenes.Click("购买战车");
		// The purchase click alone leaves the card locked.
		Assert.False(Quan_Ju.bool_选车卡开启_sz[2]);
		// What a successful payment sets; nothing in this build does.
		ZJM_Guan_Li_Qi.enum_主界面进程 = ENUM_主界面进程.确定购买;
		// One frame lets the menu act on the state set above.
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("选车卡开启2", 0));
		Assert.Equal(Color.white, Colour("选车卡2"));
		Assert.True(Shown("进入战场") && !Shown("购买战车"));
	}

	[Fact]
	public void OnlyOpenLevelsCanBeChosenAndALaterEntryLoadsIt()
	{
		// The "非第一次" key skips the tutorial, so entering a level loads it at once.
		Load(6, "关卡开启1", "非第一次");
		Scenes.Click("开始");
		Scenes.Click("进入战场");
		Assert.False(Shown("关卡2"));
		Scenes.Click("关卡1");
		Assert.Equal(1, Quan_Ju.int_所选关卡ID);
		// Index 1 loads scene 2, one above the index.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FirstEntryShowsTheTutorialAndSavesTheFlag()
	{
		Load(6);
		Scenes.Click("开始");
		Scenes.Click("进入战场");
		Scenes.Click("关卡0");
		Assert.True(Shown("游戏教学"));
		Assert.Equal(1, PlayerPrefs.GetInt("非第一次", 0));
		Scenes.Click("开始游戏");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SaveSurvivesARestartAndAFreshSaveOpensLevelAndCardZero()
	{
		// Calls the read directly, without Load, to check the defaults of an empty save.
		PlayerPrefs.file = Path.GetTempFileName();
		Quan_Ju.Gat_读取存档();
		bool[] first = { true, false, false, false, false };
		Assert.Equal(first, Quan_Ju.bool_关卡开启_sz);
		Assert.Equal(first, Quan_Ju.bool_选车卡开启_sz);
		string file = PlayerPrefs.file;
		Quan_Ju.bool_关卡开启_sz[2] = Quan_Ju.bool_非第一次 = true;
		Quan_Ju.Set_存储记录();
		PlayerPrefs.file = Path.GetTempFileName();
		// Reading a second empty file resets the arrays, so the values checked below can only come
		// back from the first file.
		Quan_Ju.Gat_读取存档();
		PlayerPrefs.file = file;
		Quan_Ju.Gat_读取存档();
		Assert.True(Quan_Ju.bool_关卡开启_sz[2] && Quan_Ju.bool_非第一次);
	}

	[Fact]
	public void NumbersAreZeroPadded()
	{
		Assert.Equal("005", Quan_Ju.Xs_写数(5, 3));
		// A number wider than the requested width is kept whole, not cut.
		Assert.Equal("123", Quan_Ju.Xs_写数(123, 2));
		Assert.Equal("000", Quan_Ju.Xs_写数(0, 3));
	}

	[Fact]
	public void BillingManagerStartsAdsAndRestoresMusic()
	{
		Load(0, "music");
		// Assert.Equal on the whole log checks both the calls and their order.
		Assert.Equal(new[] { "PelmeNixAndroid.InitializeApp", "PelmeNixAndroid.ShowAdvertisement 48" }, Debug.logged);
		Assert.True(CmBillingManager.Instance.BMusicEnabled && Quan_Ju.bool_声音开启);
		// Without the "music" key, the same startup leaves sound off.
		Load(0);
		Assert.False(Quan_Ju.bool_声音开启);
	}

	[Fact]
	public void SoundSwitchFlipsAndSavesMusic()
	{
		Load(6);
		Scenes.Click("设置");
		Scenes.Click("声音开关");
		Assert.True(Quan_Ju.bool_声音开启);
		Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
		Scenes.Click("声音开关");
		Assert.False(Quan_Ju.bool_声音开启);
		// The default of 1 makes a read of 0 prove that 0 was stored.
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
	}

	[Fact]
	public void SoundIsMutedWhileSoundIsOff()
	{
		Load(6);
		AudioSource audio = Scenes.Find("按钮声音").GetComponent<AudioSource>();
		// An object made after load must also be muted by Yin_Xiao_Kong_Zhi.
		AudioSource once = new GameObject("单次声音").AddComponent<AudioSource>();
		once.gameObject.AddComponent<Yin_Xiao_Kong_Zhi>();
		Scenes.Wait(0.2f);
		Assert.Equal(0.0f, audio.volume);
		Assert.Equal(0.0f, once.volume);
		Quan_Ju.bool_声音开启 = true;
		Scenes.Wait(0.2f);
		Assert.Equal(1.0f, audio.volume);
	}

	[Fact]
	public void EnemyJoinsTheListAimsAndFiresWithItsTurretsDamage()
	{
		Load(1);
		// Level 1 registers two enemies with the battle manager.
		Assert.Equal(2, Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz.Length);
		Assert.Null(Enemy().trans_地图坐标.parent);
		Assert.Equal(-45.0f, Enemy().trans_地图坐标.position.y);
		// Runs up to 60 frames, stopping as soon as a shell appears.
		for (int i = 0; i < 60 && !Shown("炮弹(Clone)"); ++i) Host.Frame();
		Assert.True(Shown("开火火花(Clone)"));
		// The shell carries a damage value of 10.
		Assert.Equal(10, Scenes.Find("炮弹(Clone)").GetComponent<Pao_Dan>().int_攻击力);
	}

	[Fact]
	public void NoShotUnloadedBlockedOrOutOfRange()
	{
		Load(1);
		// Zero reload values for every enemy must stop all shots within the wait.
		foreach (GameObject g in Host.scene.FindAll(g => g.GetComponent<DF_Da_Tan_Ke>())) g.GetComponent<DF_Da_Tan_Ke>().float_装弹速度 = new float[2];
		Assert.False(Fires());
		Load(1);
		foreach (GameObject barrel in Host.scene.FindAll(g => g.name == "炮管"))
		{
			// A body between the barrel's base and its muzzles.
			Transform block = new GameObject("挡板").AddComponent<Collider>().transform;
			block.parent = barrel.transform;
			// Placed 1.5 units along each barrel, between its base and its muzzles.
			block.localPosition = new Vector3(0, 0, 1.5f);
		}
		Assert.False(Fires());
		Load(1);
		// At z = -60 the player is out of range.
		WF_Tan_Ke.this_我方坦克.transform.position = new Vector3(0, 0, -60);
		Assert.False(Fires());
	}

	[Fact]
	public void BarrelPitchIsClampedToThirtyDegrees()
	{
		Load(1);
		WF_Tan_Ke.this_我方坦克.transform.position = new Vector3(-6, 20, 5);
		Scenes.Wait(2);
		// 330 degrees is the -30 degree limit read as a positive Euler angle; a target far above
		// cannot raise the barrel further.
		Assert.Equal(330.0, Enemy().trans_炮管_sz[0].localEulerAngles.x, 1);
		WF_Tan_Ke.this_我方坦克.transform.position = new Vector3(-6, -20, 5);
		Scenes.Wait(2);
		Assert.Equal(30.0, Enemy().trans_炮管_sz[0].localEulerAngles.x, 1);
	}

	[Fact]
	public void PlayerShellHitsTheEnemyWithItsDamage()
	{
		Load(1);
		Scenes.Fire("敌方坦克");
		Scenes.Wait(0.5f);
		// One player shell brings HP down to 50.
		Assert.Equal(50, Enemy().int_HP);
	}

	[Fact]
	public void DestroyedEnemyLeavesAWreckAndCounts()
	{
		Load(1);
		GameObject tank = Scenes.Find("敌方坦克");
		Transform marker = Enemy().trans_地图坐标;
		tank.SendMessage("Bg_被攻击", 100);
		Host.Frame();
		Assert.Equal(1, Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量);
		// The counter shows the number destroyed over the total, here one of two.
		Assert.Equal("歼敌：1/2", Text("歼敌数"));
		Assert.True(Shown("坦克废墟(Clone)"));
		Assert.DoesNotContain(tank, Host.scene);
		Assert.DoesNotContain(marker.gameObject, Host.scene);
	}

	[Fact]
	public void OnlyWinConditionOneCountsDownAndWins()
	{
		Load(1);
		// With condition 2, kills leave the count at 2 and the level stays loaded.
		Zhan_Chang_Guan_Li.this_战场管理器.int_过关条件 = 2;
		KillAll();
		Host.Frame();
		Assert.Equal(2, Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量);
		Assert.Equal("歼敌：0/2", Text("歼敌数"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExplosionPlaysTheSheetPushesBodiesAndEnds()
	{
		Load(1);
		Scenes.Find("敌方坦克").SendMessage("Bg_被攻击", 100);
		Host.Frame();
		Material material = Scenes.Find("爆炸").GetComponent<Renderer>().material;
		// The first frame shows the second row of the sheet (offset y 0.8); the next frame moves
		// one column to x 0.2.
		Assert.Equal(0.8, material.mainTextureOffset.y, 3);
		Host.Frame();
		Assert.Equal(0.2, material.mainTextureOffset.x, 3);
		Scenes.Wait(0.15f);
		Assert.Equal(0.6, material.mainTextureOffset.y, 3);
		// After 0.15 seconds more, the sheet has moved on to the next row at offset y 0.6, column
		// 0.
		Assert.Equal(0.0, material.mainTextureOffset.x, 3);
		// The smoke is detached so it outlives the wreck.
		Assert.Null(Scenes.Find("烟雾").transform.parent);
		Assert.True(Scenes.Find("木箱").GetComponent<Rigidbody>().velocity.magnitude > 0);
		Scenes.Wait(1);
		Assert.False(Shown("坦克废墟(Clone)"));
	}

	[Fact]
	public void PointerSpinsSteadilyOrEasesToRandomTargets()
	{
		Load(6);
		Zhi_Zhuan zz = Scenes.Find("指针").GetComponent<Zhi_Zhuan>();
		zz.bool_随机模式 = false;
		Scenes.Wait(0.5f);
		// 45 degrees after 0.5 seconds is a steady 90 degrees per second.
		Assert.Equal(45.0, zz.transform.localEulerAngles.y, 0);
		zz.bool_随机模式 = true;
		// Equal bounds leave 60 as the only random target.
		zz.float_角度a = zz.float_角度b = 60.0f;
		Scenes.Wait(5);
		Assert.Equal(60.0, zz.transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void DebugMirrorFollowsQuanJuAndSetsLevels()
	{
		Load(6, "选车卡开启4");
		QJdebug qj = Scenes.Find("调试").GetComponent<QJdebug>();
		Assert.True(qj.TankOpen[4]);
		qj.SetGuan = new bool[] { true, true, true, false, false };
		qj.SetGuanQia = true;
		Host.Frame();
		// Assert.Same checks that the debug array is assigned by reference, not copied.
		Assert.Same(qj.SetGuan, Quan_Ju.bool_关卡开启_sz);
	}

	[Fact]
	public void ExitGameQuits()
	{
		Load(6);
		CmBillingManager.Instance.ExitGame();
		Assert.True(Application.quitted);
	}

	[Fact]
	public void LastEnemyDestroyedOpensTheNextLevelAndReturnsToTheMenu()
	{
		Load(1);
		KillAll();
		Host.Frame();
		Assert.True(Quan_Ju.bool_关卡开启_sz[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("关卡开启1", 0));
		Assert.Equal(6, Application.loadedLevel);
		// Level 5 is the last, yet clearing it still returns to the menu.
		Load(5);
		KillAll();
		Host.Frame();
		Assert.Equal(6, Application.loadedLevel);
	}
}
