/*
 * Jf_激发 stores int_关卡ID in Quan_Ju.int_所选关卡ID and sets ZJM_Guan_Li_Qi.enum_主界面进程 to 进入关卡.
 */
using UnityEngine;

public class Xuan_Guan_Ka : MonoBehaviour
{
	public int int_关卡ID = 0;
	
	private void Jf_激发()
	{
		Quan_Ju.int_所选关卡ID = int_关卡ID;
		ZJM_Guan_Li_Qi.enum_主界面进程 = ENUM_主界面进程.进入关卡;
	}
}
