/*
 * Holds game-wide static state and persists part of it with PlayerPrefs. Set_存储记录 writes int_激活,
 * each level and tank-card flag under its key prefix plus index, and the bool_非第一次 flag, storing
 * bools as 0 or 1. Gat_读取存档 reads the same keys, defaulting to 0.
 */
using UnityEngine;

public class Quan_Ju : MonoBehaviour
{
	public static ENUM_所选坦克 enum_所选坦克;
	
	public static bool bool_屏蔽界面操控;											//屏蔽界面操控
	
	public static int int_激活 = 0;													//启动游戏激活标识
	
	public static int int_关卡数 = 5;												//隐藏关卡决定位
	
	public static int int_所选关卡ID = 0;										//进入战场关卡标识
	
	public static bool bool_声音开启 = false;										//声音启动
	public static bool bool_重力开启 = false;										//重力启动
	
	public static bool bool_非第一次 = false;
	
	public static bool[] bool_选车卡开启_sz = new bool[5];							//选车卡启动，0、1、2为购买战车，3、4为购买“战车锁”进入隐藏关卡
	
	public static bool[] bool_关卡开启_sz = new bool[int_关卡数];					//关卡开启

	//-----------------------------------
	
	//计费相关
	public static bool IsPaying = false;	
	public static JiFeiType JFtype;
	public static int TestPayResult=0;//测试用计费结果
	
	//--------------------------------------
	//-----储存存档-------------------------------
	public static void Set_存储记录()
	{
		PlayerPrefs.SetInt("激活", int_激活);
		for (int i = 0; i < bool_关卡开启_sz.Length; i++)
		{
			PlayerPrefs.SetInt("关卡开启" + i, System.Convert.ToInt32(bool_关卡开启_sz[i]));
		}
		for (int i = 0; i < bool_选车卡开启_sz.Length; i++)
		{
			PlayerPrefs.SetInt("选车卡开启" + i, System.Convert.ToInt32(bool_选车卡开启_sz[i]));
		}
		PlayerPrefs.SetInt("非第一次", System.Convert.ToInt32(bool_非第一次));
	}
	//--------------------读取存档------------------
	public static void Gat_读取存档()
	{
		int_激活 = PlayerPrefs.GetInt("激活", 0);
		for (int i = 0; i < bool_关卡开启_sz.Length; i++)
		{
			bool_关卡开启_sz[i] = System.Convert.ToBoolean(PlayerPrefs.GetInt("关卡开启" + i, 0));
		}
		for (int i = 0; i < bool_选车卡开启_sz.Length; i++)
		{
			bool_选车卡开启_sz[i] = System.Convert.ToBoolean(PlayerPrefs.GetInt("选车卡开启" + i, 0));
		}
		// Entry 0 of both unlock arrays is set true after every load, whatever was saved.
		bool_关卡开启_sz[0] = true;
		bool_选车卡开启_sz[0] = true;
		bool_非第一次 = System.Convert.ToBoolean(PlayerPrefs.GetInt("非第一次", 0));
	}
	//--------------------用0补位后显示数据-------------------
	public static string Xs_写数(int num,int digit)
	{
		// Counts num's digits and widens digit if num is longer, then writes digits right to left
		// and pads with zeros. For example, (42, 5) gives "00042", (12345, 3) gives "12345", and
		// num 0 gives digit zeros.
		int t=0;
		int n=num;
		string s=string.Empty;
		while (n>0)
		{
			t++;
			n/=10;
		}
		if (t>digit)
		{
			digit=t;
		}
		t=0;
		while((num>0)&&(t<digit))
		{
			t++;
			n=num%10;
			num/=10;
			s=n+s;
		}
		t++;
		for (;t<digit+1;t++)
		{
			s="0"+s;
		}
		return s;
	}
}
