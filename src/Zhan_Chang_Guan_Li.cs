/*
 * Holds a battle's remaining enemy count: Awake copies int_敌人总数, which must be set before it runs,
 * into int_敌人残量, the value Update checks.
 */
using UnityEngine;

public class Zhan_Chang_Guan_Li : MonoBehaviour
{
	public static Zhan_Chang_Guan_Li this_战场管理器;
	
	//每辆敌方坦克在Start中把自己加进来
	public Transform[] trans_敌方坦克_sz = new Transform[0];
	
	public int int_过关条件 = 1;
	public int int_敌人总数 = 0;
	public int int_敌人残量 = 0;
	
	private void Awake()
	{
		this_战场管理器 = this;
		int_敌人残量 = int_敌人总数;
	}
	
	private void Update()
	{
		//过关条件1：消灭全部敌人，开启下一关、存档并回到主界面
		if (int_过关条件 == 1 && int_敌人残量 <= 0)
		{
			// The last level opens nothing, e.g. ID 4 with five entries fails the test 4 + 1 < 5.
			if (Quan_Ju.int_所选关卡ID + 1 < Quan_Ju.bool_关卡开启_sz.Length)
			{
				Quan_Ju.bool_关卡开启_sz[Quan_Ju.int_所选关卡ID + 1] = true;
			}
			Quan_Ju.Set_存储记录();
			Application.LoadLevel("主界面");
		}
	}
}
