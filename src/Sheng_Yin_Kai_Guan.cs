/*
 * Jf_激发 stores the result of CmBillingManager.Instance.MusicSwitch() in Quan_Ju.bool_声音开启.
 */
using UnityEngine;

public class Sheng_Yin_Kai_Guan : MonoBehaviour
{
	private void Jf_激发()
	{
		Quan_Ju.bool_声音开启 = CmBillingManager.Instance.MusicSwitch();
	}
}
