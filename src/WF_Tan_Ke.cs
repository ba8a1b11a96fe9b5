/*
 * Awake stores the most recently awakened tank in this_我方坦克, which Scenes.Fire reads.
 */
using UnityEngine;

public class WF_Tan_Ke : MonoBehaviour
{
	public static WF_Tan_Ke this_我方坦克;
	
	private void Awake()
	{
		this_我方坦克 = this;
		//敌方坦克的射线按此名字识别我方坦克
		name = "我方坦克";
	}
}
