/*
 * Keeps the chosen card ID, written by Xuan_Che_Ka.Jf_激发, and uses it as the index into
 * Quan_Ju.bool_选车卡开启_sz to switch the two buttons.
 */
using UnityEngine;

public class Xuan_Che_Jie_Mian : MonoBehaviour
{
	public static Xuan_Che_Jie_Mian this_选车界面;
	
	public int int_选车卡ID = 0;
	public GameObject game_进入战场按钮;
	public GameObject game_购买战车按钮;
	
	private void Awake()
	{
		this_选车界面 = this;
	}
	
	//所选战车已开启显示"进入战场"，否则显示"购买战车"
	private void Pd_判断显示状态()
	{
		game_进入战场按钮.active = Quan_Ju.bool_选车卡开启_sz[int_选车卡ID];
		game_购买战车按钮.active = !Quan_Ju.bool_选车卡开启_sz[int_选车卡ID];
	}
}
