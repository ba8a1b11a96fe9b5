/*
 * Runs the main menu as a state machine. Code elsewhere sets the static enum_主界面进程, and LateUpdate
 * applies it by showing one panel, saving, quitting or loading a level. Most states reset to 切换完毕
 * after acting, so each request is handled once. Escape only sets a new state, which takes effect
 * on the next pass.
 */
using UnityEngine;

public class ZJM_Guan_Li_Qi : MonoBehaviour
{
	public static ZJM_Guan_Li_Qi this_主界面管理器;
	public static ENUM_主界面进程 enum_主界面进程;
	
	public GameObject game_主选单;
	public GameObject game_设置面板;
	public GameObject game_帮助面板;
	public GameObject game_关于面板;
	public GameObject game_游戏教学;
	public GameObject game_退出游戏确认面板;
	public GameObject game_战车选择界面;
	public GameObject game_战场选择界面;
	
	public AudioSource audio_按钮声音;
	public Xuan_Che_Ka xck_被选车卡;
	public Xuan_Che_Jie_Mian XuanCheJieMian;
	public Camera UiCamera;
	
	private void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		this_主界面管理器 = this;
		enum_主界面进程 = ENUM_主界面进程.主选单;
	}
	
	private void LateUpdate()
	{
		Jc_进程切换();
	}
	
	//根据屏幕宽高比调整界面摄像机视角
	private void Update()
	{
		float ratio = (float)Screen.width / Screen.height;
		// Narrower screens get a wider view. At 4:3 (ratio 1.33), the field of view is
		// (int)(115.56 - 42.33) = 73, while ratios of 1.6 and up use 60.
		if (ratio < 1.6f)
		{
			UiCamera.fieldOfView = (int)(115.56 - 31.75f * ratio);
		}
		else
		{
			UiCamera.fieldOfView = 60.0f;
		}
	}
	
	private void Dj_冻结全部()
	{
		game_主选单.SetActiveRecursively(false);
		game_设置面板.SetActiveRecursively(false);
		game_帮助面板.SetActiveRecursively(false);
		game_关于面板.SetActiveRecursively(false);
		game_游戏教学.SetActiveRecursively(false);
		game_退出游戏确认面板.SetActiveRecursively(false);
		game_战车选择界面.SetActiveRecursively(false);
		game_战场选择界面.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Same as Dj_冻结全部 but leaves game_主选单 active, so the quit confirmation panel appears over it.
	/// </summary>
	private void Dj_冻结全部butMain()
	{
		game_设置面板.SetActiveRecursively(false);
		game_帮助面板.SetActiveRecursively(false);
		game_关于面板.SetActiveRecursively(false);
		game_游戏教学.SetActiveRecursively(false);
		game_退出游戏确认面板.SetActiveRecursively(false);
		game_战车选择界面.SetActiveRecursively(false);
		game_战场选择界面.SetActiveRecursively(false);
	}
	
	private void Jc_进程切换()
	{
		switch (enum_主界面进程)
		{
		case ENUM_主界面进程.主选单:
			Dj_冻结全部();
			game_主选单.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		case ENUM_主界面进程.设置:
			Dj_冻结全部();
			game_设置面板.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		case ENUM_主界面进程.帮助:
			Dj_冻结全部();
			game_帮助面板.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		case ENUM_主界面进程.关于:
			Dj_冻结全部();
			game_关于面板.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		case ENUM_主界面进程.更多游戏:
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			CmBillingManager.Instance.MoreGame();
			break;
		case ENUM_主界面进程.退出游戏:
			Quan_Ju.Set_存储记录();
			Application.Quit();
			break;
		case ENUM_主界面进程.确定退出游戏:
			Dj_冻结全部butMain();
			game_退出游戏确认面板.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		// These two states are not reset to 切换完毕. As a result, the panel is reactivated and
		// Pd_判断显示状态 is re-sent every frame until another state is set.
		case ENUM_主界面进程.战车选择:
			Dj_冻结全部();
			game_战车选择界面.SetActiveRecursively(true);
			game_战车选择界面.SendMessage("Pd_判断显示状态");
			break;
		case ENUM_主界面进程.战场选择:
			Dj_冻结全部();
			game_战场选择界面.SetActiveRecursively(true);
			game_战场选择界面.SendMessage("Pd_判断显示状态");
			break;
		case ENUM_主界面进程.确定购买:
			// Unlocks the card whose ID Xuan_Che_Jie_Mian holds, then refreshes that card and
			// saves. Finally it hides the buy button and shows the enter button.
			Quan_Ju.bool_选车卡开启_sz[Xuan_Che_Jie_Mian.this_选车界面.int_选车卡ID] = true;
			xck_被选车卡.bool_可用 = true;
			xck_被选车卡.Cs_初始化();
			Quan_Ju.Set_存储记录();
			XuanCheJieMian.game_进入战场按钮.SetActiveRecursively(true);
			XuanCheJieMian.game_购买战车按钮.active = false;
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		case ENUM_主界面进程.进入关卡:
			// The scene index is the level ID plus one, e.g. ID 2 loads scene 3. The first entry
			// instead shows game_游戏教学 and saves bool_非第一次 first.
			if (Quan_Ju.bool_非第一次)
			{
				Application.LoadLevel(Quan_Ju.int_所选关卡ID + 1);
				enum_主界面进程 = ENUM_主界面进程.切换完毕;
			}
			else
			{
				enum_主界面进程 = ENUM_主界面进程.游戏教学;
				Quan_Ju.bool_非第一次 = true;
				Quan_Ju.Set_存储记录();
			}
			break;
		case ENUM_主界面进程.游戏教学:
			Dj_冻结全部();
			game_游戏教学.SetActiveRecursively(true);
			enum_主界面进程 = ENUM_主界面进程.切换完毕;
			break;
		}
		
		//返回键
		if (Input.GetKeyDown("escape"))
		{
			// game_战场选择界面 steps back to 战车选择, the other panels go to the main menu, and the main
			// menu goes to the quit confirmation.
			if (game_战场选择界面.active)
			{
				enum_主界面进程 = ENUM_主界面进程.战车选择;
			}
			else if (game_战车选择界面.active || game_关于面板.active || game_设置面板.active || game_帮助面板.active || game_退出游戏确认面板.active)
			{
				enum_主界面进程 = ENUM_主界面进程.主选单;
			}
			else if (game_主选单.active)
			{
				enum_主界面进程 = ENUM_主界面进程.确定退出游戏;
			}
		}
	}
}
