/*
 * Mutes this object's AudioSource or restores its starting volume from Quan_Ju.bool_声音开启, once at
 * Start, or every 0.1 s when bool_连续监测 is set.
 */
using UnityEngine;

public class Yin_Xiao_Kong_Zhi : MonoBehaviour
{
	public bool bool_连续监测;
	
	private float float_初始音量 = 0.0f;
	
	private void Start()
	{
		if (audio)
		{
			float_初始音量 = audio.volume;
			Sz_设置声音();
			if (bool_连续监测)
			{
				InvokeRepeating("Sz_设置声音", 0.0f, 0.1f);	
			}
		}
	}
	
	private void Sz_设置声音()
	{
		if (Quan_Ju.bool_声音开启)
		{
			audio.volume = float_初始音量;
		}
		else
		{
			audio.volume = 0.0f;
		}	
	}
}
