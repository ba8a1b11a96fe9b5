/*
 * Needs ZJM_Guan_Li_Qi.this_主界面管理器 and its audio_按钮声音 to be set before any Jf_激发 runs.
 */
using UnityEngine;

public class ZJM_An_Jian : MonoBehaviour
{
	public ENUM_主界面进程 enum_按键进程;
	
	//播放按钮声音并请求切换到本按键的进程
	private void Jf_激发()
	{
		ZJM_Guan_Li_Qi.this_主界面管理器.audio_按钮声音.Play();
		ZJM_Guan_Li_Qi.enum_主界面进程 = enum_按键进程;
	}
}
