/*
 * Start copies whether Quan_Ju opens int_选车卡ID into bool_可用 before Cs_初始化 colours the card; Jf_激发
 * records this card as chosen in Xuan_Che_Jie_Mian and ZJM_Guan_Li_Qi.
 */
using UnityEngine;

public class Xuan_Che_Ka : MonoBehaviour
{
	public int int_选车卡ID = 0;
	public bool bool_可用 = false;
	
	private void Start()
	{
		bool_可用 = Quan_Ju.bool_选车卡开启_sz[int_选车卡ID];
		Cs_初始化();
	}
	
	//可用的卡正常显示，未开启的卡显示为灰色
	public void Cs_初始化()
	{
		renderer.material.color = bool_可用 ? Color.white : Color.gray;
	}
	
	private void Jf_激发()
	{
		Xuan_Che_Jie_Mian.this_选车界面.int_选车卡ID = int_选车卡ID;
		ZJM_Guan_Li_Qi.this_主界面管理器.xck_被选车卡 = this;
	}
}
