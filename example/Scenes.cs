/*
 * Builds each level's objects for Host.Load and turns console commands into input and frames. Host
 * runs Build with loading set, so Awake waits until the whole level exists, and fields set right
 * after AddComponent are already in place when it runs. Click, Esc, Wait and Fire fill Input, call
 * Host.Frame and rely on it clearing that input at the end of the frame.
 */
using System.Collections.Generic;
using UnityEngine;

// The host's part: builds the scenes as the editor's files would (no art), drives frames and input.
public static class Scenes
{
	/// <summary>
	/// The index is the level number passed to Build; Application.LoadLevel(string) looks names up
	/// here through Host.levels, so 主界面 loads level 6.
	/// </summary>
	public static string[] levels = { "加载", "关卡1", "关卡2", "关卡3", "关卡4", "关卡5", "主界面" };
	/// <summary>
	/// Set by each Battle build to the shell prefab kept out of the scene; null before any battle
	/// level has been built.
	/// </summary>
	public static Pao_Dan pd_炮弹;

	public static void Load(int level)
	{
		Host.build = Build;
		Host.levels = levels;
		Host.Load(level);
	}

	/// <summary>
	/// Gives the first match in scene order; objects that are inactive, or sit under an inactive
	/// parent, are skipped.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Host.scene.Find(g => g.name == name && g.activeInHierarchy);
	}

	public static void Wait(float seconds)
	{
		// Runs seconds / deltaTime frames, rounded to nearest: at 1/30 s, wait 1 gives i < 29.5,
		// so 30 frames, and wait 0.01 gives none.
		for (int i = 0; i < seconds / Time.deltaTime - 0.5f; ++i) Host.Frame();
	}

	// Fire1, or a Began touch on iPhone, at the screen point of the object, for one frame; then one more frame.
	public static void Click(string name)
	{
		// Projects with the camera of the first object holding ZJM_She_Xian_Ji, active or not,
		// e.g. 开始 at (-5,0,10) lands near (192, 240) on an 800×480 screen. Levels 0 and 6 build
		// such a camera here, so in a battle level the null result throws.
		Vector3 p = Host.scene.Find(g => g.GetComponent<ZJM_She_Xian_Ji>() != null).GetComponent<Camera>().WorldToScreenPoint(Find(name).transform.position);
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The touch and the Fire1 press each last one frame, because Host.Frame clears touches
			// and Input.down at its end.
			Input.touches = new Touch[] { new Touch { position = new Vector2(p.x, p.y), phase = TouchPhase.Began } };
		}
		else
		{
			Input.mousePosition = p;
			Input.down.Add("Fire1");
		}
		Host.Frame();
		// The second frame lets what the first changed, such as a level loaded at its end, get
		// Start and Update; it is skipped once Application.Quit has run.
		if (!Application.quitted) Host.Frame();
	}

	// Escape for one frame, then one more.
	public static void Esc()
	{
		Input.down.Add("escape");
		Host.Frame();
		Host.Frame();
	}

	// A shell from the player's tank at the object: the player's own gun is not part of this code.
	public static void Fire(string name)
	{
		Transform trans_我方坦克 = WF_Tan_Ke.this_我方坦克.transform;
		// Instantiate wakes the copy and returns its Pao_Dan, which starts inside the player's
		// radius-3 collider that Physics.Raycast skips. At about 3.3 units a frame it reaches the
		// radius-2 tank at (-6,0,20) in the sixth frame, so later wait commands finish the flight.
		Pao_Dan pd = (Pao_Dan)Object.Instantiate(pd_炮弹, trans_我方坦克.position, Quaternion.LookRotation(Find(name).transform.position - trans_我方坦克.position));
		// Set on the copy only, so the prefab keeps its own value; the copy's Update sends this
		// one on a hit.
		pd.int_攻击力 = 50;
		Host.Frame();
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		// The parent setter keeps world position, but the next two lines overwrite the local
		// values, so x, y and z are relative to the parent.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, float z, float radius)
	{
		GameObject g = Make(name, parent, x, y, z);
		g.AddComponent<Collider>().radius = radius;
		return g;
	}

	static void MenuButton(string name, GameObject parent, float x, ENUM_主界面进程 state)
	{
		Button(name, parent, x, 0, 10, 0.8f).AddComponent<ZJM_An_Jian>().enum_按键进程 = state;
	}

	// A yes (bottom-left) or no (bottom-right) root of a panel, with one small button on it.
	static GameObject Key(List<Transform> roots, GameObject panel, bool yes, string name, ENUM_主界面进程 state)
	{
		GameObject root = Make(yes ? "是键根轴" : "否键根轴", panel, 0, 0, 0);
		roots.Add(root.transform);
		GameObject g = Button(name, root, yes ? 0.05f : -0.05f, 0.05f, 0, 0.04f);
		g.AddComponent<ZJM_An_Jian>().enum_按键进程 = state;
		return g;
	}

	static void Build(int level)
	{
		// Levels 1 to 5 all share Battle, while level 0 gets only a camera with empty root arrays,
		// a TextMesh for JiaZaiHint 5 units ahead, and the CmBillingManager object.
		if (level == 0)
		{
			GameObject camera = Make("摄像机", null, 0, 0, 0);
			camera.AddComponent<Camera>();
			ZJM_She_Xian_Ji sxj = camera.AddComponent<ZJM_She_Xian_Ji>();
			sxj.trans_是键根轴_sz = new Transform[0];
			sxj.trans_否键根轴_sz = new Transform[0];
			sxj.JiaZaiHint = Make("加载提示", camera, 0, 0, 5).AddComponent<TextMesh>();
			Make("计费管理器", null, 0, 0, 0).AddComponent<CmBillingManager>().TopPercent = 0.1f;
		}
		else if (level == 6)
		{
			Menu();
		}
		else
		{
			Battle();
		}
	}

	static void Menu()
	{
		List<Transform> yes = new List<Transform>(), no = new List<Transform>();
		GameObject camera = Make("界面摄像机", null, 0, 0, 0);
		ZJM_Guan_Li_Qi glq = Make("主界面管理器", null, 0, 0, 0).AddComponent<ZJM_Guan_Li_Qi>();
		glq.UiCamera = camera.AddComponent<Camera>();
		ZJM_She_Xian_Ji sxj = camera.AddComponent<ZJM_She_Xian_Ji>();
		GameObject sound = Make("按钮声音", null, 0, 0, 0);
		glq.audio_按钮声音 = sound.AddComponent<AudioSource>();
		sound.AddComponent<Yin_Xiao_Kong_Zhi>().bool_连续监测 = true;
		Zhi_Zhuan zz = Make("指针", null, 0, -3, 10).AddComponent<Zhi_Zhuan>();
		zz.float_转速 = 90.0f;
		zz.bool_随机模式 = true;
		Make("调试", null, 0, 0, 0).AddComponent<QJdebug>();

		glq.game_主选单 = Make("主选单", null, 0, 0, 0);
		MenuButton("开始", glq.game_主选单, -5, ENUM_主界面进程.战车选择);
		MenuButton("设置", glq.game_主选单, -3, ENUM_主界面进程.设置);
		MenuButton("帮助", glq.game_主选单, -1, ENUM_主界面进程.帮助);
		MenuButton("关于", glq.game_主选单, 1, ENUM_主界面进程.关于);
		MenuButton("更多游戏", glq.game_主选单, 3, ENUM_主界面进程.更多游戏);
		MenuButton("退出", glq.game_主选单, 5, ENUM_主界面进程.确定退出游戏);

		glq.game_设置面板 = Make("设置面板", null, 0, 0, 0);
		Button("声音开关", glq.game_设置面板, 0, 0, 10, 0.8f).AddComponent<Sheng_Yin_Kai_Guan>();
		Key(no, glq.game_设置面板, false, "返回", ENUM_主界面进程.主选单);
		glq.game_帮助面板 = Make("帮助面板", null, 0, 0, 0);
		Key(no, glq.game_帮助面板, false, "返回", ENUM_主界面进程.主选单);
		glq.game_关于面板 = Make("关于面板", null, 0, 0, 0);
		Key(no, glq.game_关于面板, false, "返回", ENUM_主界面进程.主选单);
		glq.game_游戏教学 = Make("游戏教学", null, 0, 0, 0);
		Key(yes, glq.game_游戏教学, true, "开始游戏", ENUM_主界面进程.进入关卡);
		glq.game_退出游戏确认面板 = Make("退出游戏确认面板", null, 0, 0, 0);
		Key(yes, glq.game_退出游戏确认面板, true, "是", ENUM_主界面进程.退出游戏);
		Key(no, glq.game_退出游戏确认面板, false, "否", ENUM_主界面进程.主选单);

		glq.game_战车选择界面 = Make("战车选择界面", null, 0, 0, 0);
		glq.XuanCheJieMian = glq.game_战车选择界面.AddComponent<Xuan_Che_Jie_Mian>();
		// i * 2 - 4 spreads the five cards at x = -4, -2, 0, 2 and 4; card 0 starts out as the
		// selected one.
		for (int i = 0; i < 5; ++i)
		{
			GameObject card = Button("选车卡" + i, glq.game_战车选择界面, i * 2 - 4, 1, 10, 0.8f);
			card.AddComponent<Renderer>();
			Xuan_Che_Ka xck = card.AddComponent<Xuan_Che_Ka>();
			xck.int_选车卡ID = i;
			if (i == 0) glq.xck_被选车卡 = xck;
		}
		glq.XuanCheJieMian.game_进入战场按钮 = Key(yes, glq.game_战车选择界面, true, "进入战场", ENUM_主界面进程.战场选择);
		// yes[yes.Count - 1] is the root Key has just made for 进入战场, and the same 0.05 offset puts
		// both buttons in one spot; Xuan_Che_Jie_Mian.Pd_判断显示状态 keeps exactly one of them active.
		glq.XuanCheJieMian.game_购买战车按钮 = Button("购买战车", yes[yes.Count - 1].gameObject, 0.05f, 0.05f, 0, 0.04f);
		Key(no, glq.game_战车选择界面, false, "返回", ENUM_主界面进程.主选单);

		glq.game_战场选择界面 = Make("战场选择界面", null, 0, 0, 0);
		Xuan_Guan_Jie_Mian xgjm = glq.game_战场选择界面.AddComponent<Xuan_Guan_Jie_Mian>();
		xgjm.game_关卡按钮_sz = new GameObject[5];
		for (int i = 0; i < 5; ++i)
		{
			xgjm.game_关卡按钮_sz[i] = Button("关卡" + i, glq.game_战场选择界面, i * 2 - 4, -1, 10, 0.8f);
			xgjm.game_关卡按钮_sz[i].AddComponent<Xuan_Guan_Ka>().int_关卡ID = i;
		}
		Key(no, glq.game_战场选择界面, false, "返回", ENUM_主界面进程.战车选择);
		// Only after the last Key call do the lists hold every root, here three yes roots and six
		// no roots.
		sxj.trans_是键根轴_sz = yes.ToArray();
		sxj.trans_否键根轴_sz = no.ToArray();
	}

	// One battle layout for levels 1 to 5: the player's tank at the origin, two enemy tanks facing it.
	static void Battle()
	{
		Zhan_Chang_Guan_Li zcgl = Make("战场管理器", null, 0, 0, 0).AddComponent<Zhan_Chang_Guan_Li>();
		// Set before Awake, which runs after the build and copies it into int_敌人残量; the value 2
		// matches the two Enemy calls below.
		zcgl.int_敌人总数 = 2;
		GameObject camera = Make("战场摄像机", null, 0, 10, -10);
		camera.AddComponent<Camera>();
		She_Xian_Ji sxj = camera.AddComponent<She_Xian_Ji>();
		sxj.text_歼敌数 = Make("歼敌数", camera, 0, 0, 1).AddComponent<TextMesh>();
		sxj.text_歼敌数.text = "歼敌：0/2";
		GameObject player = Make("我方坦克", null, 0, 0, 0);
		player.AddComponent<WF_Tan_Ke>();
		player.AddComponent<Collider>().radius = 3.0f;

		// Each of these prefabs is made in the scene and then taken out of Host.scene. All six are
		// listed because that list is flat, and removing a parent leaves its children in it. Once
		// out, they get no Awake, no frames, no hits and no printing, while the copies made by
		// Instantiate do join the scene.
		pd_炮弹 = Make("炮弹", null, 0, 0, 0).AddComponent<Pao_Dan>();
		GameObject flash = Make("开火火花", null, 0, 0, 0);
		GameObject wreck = Make("坦克废墟", null, 0, 0, 0);
		GameObject explosion = Make("爆炸", wreck, 0, 1, 0);
		explosion.AddComponent<Renderer>();
		Bao_Zha_Huo_Hua bzhh = explosion.AddComponent<Bao_Zha_Huo_Hua>();
		bzhh.trans_烟雾粒子 = Make("烟雾", explosion, 0, 0, 0).transform;
		bzhh.trans_火星粒子 = Make("火星", explosion, 0, 0, 0).transform;
		// Prefabs are kept out of the scene.
		foreach (GameObject g in new GameObject[] { pd_炮弹.gameObject, flash, wreck, explosion, bzhh.trans_烟雾粒子.gameObject, bzhh.trans_火星粒子.gameObject }) Host.scene.Remove(g);

		Enemy(-6, 20, flash, wreck);
		Enemy(6, 25, flash, wreck);
		Button("木箱", null, -3, 0, 22, 0.5f).AddComponent<Rigidbody>();
	}

	static void Enemy(float x, float z, GameObject flash, GameObject wreck)
	{
		GameObject tank = Button("敌方坦克", null, x, 0, z, 2.0f);
		tank.transform.localEulerAngles = new Vector3(0, 180, 0);
		DF_Da_Tan_Ke df = tank.AddComponent<DF_Da_Tan_Ke>();
		df.int_HP = 100;
		df.int_攻击力 = new int[] { 10, 10 };
		df.pd_炮弹 = new Pao_Dan[] { pd_炮弹, pd_炮弹 };
		df.float_装弹值 = new float[] { 0, 0 };
		df.float_装弹速度 = new float[] { 1, 1 };
		df.float_装弹总量 = new float[] { 1, 1 };
		df.trans_炮塔_sz = new Transform[2];
		df.trans_炮管_sz = new Transform[2];
		df.trans_炮口_sz = new Transform[4];
		for (int i = 0; i < 2; ++i)
		{
			// The turret model faces backwards.
			df.trans_炮塔_sz[i] = Make("炮塔", tank, i * 2 - 1, 1, 0).transform;
			df.trans_炮塔_sz[i].localEulerAngles = new Vector3(0, 180, 0);
			df.trans_炮管_sz[i] = Make("炮管", df.trans_炮塔_sz[i].gameObject, 0, 0, 0).transform;
			// Tank, turret and barrel each turn 180° about y, so the barrels face -z like the
			// tank: for the tank at (-6,0,20), turret 0 sits at (-5,1,20) and its first muzzle at
			// (-4.7,1,17).
			df.trans_炮管_sz[i].localEulerAngles = new Vector3(0, 180, 0);
			df.trans_炮口_sz[i * 2] = Make("炮口", df.trans_炮管_sz[i].gameObject, -0.3f, 0, 3).transform;
			df.trans_炮口_sz[i * 2 + 1] = Make("炮口", df.trans_炮管_sz[i].gameObject, 0.3f, 0, 3).transform;
		}
		df.trans_地图坐标 = Make("地图坐标", tank, 0, 5, 0).transform;
		df.trans_开火火花 = flash.transform;
		df.trans_坦克废墟 = wreck.transform;
	}
}
