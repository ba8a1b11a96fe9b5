/*
 * Awake publishes the most recently awakened instance, and with it text_歼敌数, in this_主摄像机.
 */
using UnityEngine;

public class She_Xian_Ji : MonoBehaviour
{
	public static She_Xian_Ji this_主摄像机;
	
	public TextMesh text_歼敌数;
	
	private void Awake()
	{
		this_主摄像机 = this;
	}
}
