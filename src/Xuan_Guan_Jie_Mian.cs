/*
 * Button i follows Quan_Ju.bool_关卡开启_sz[i], so that array needs at least as many entries as there
 * are buttons.
 */
using UnityEngine;

public class Xuan_Guan_Jie_Mian : MonoBehaviour
{
	public GameObject[] game_关卡按钮_sz;
	
	//只显示已开启关卡的按钮
	private void Pd_判断显示状态()
	{
		for (int i = 0; i < game_关卡按钮_sz.Length; ++i)
		{
			game_关卡按钮_sz[i].active = Quan_Ju.bool_关卡开启_sz[i];
		}
	}
}
