/*
 * Spins this object about its local y axis. It either turns steadily at float_转速 degrees per
 * second or eases toward random angles between float_角度a and float_角度b.
 */
using UnityEngine;

public class Zhi_Zhuan : MonoBehaviour
{
    public float float_角度a = 0.0f;
    public float float_角度b = 360.0f;	
	public float float_转速 = 0.0f;
	public bool bool_随机模式 = false;
	
	private float float_目标角度 = 0.0f;
	private Vector3 v3_角度 = Vector3.zero;

	//指针不停速转动
	private void Update()
	{
		if (bool_随机模式)
		{
			if (!IsInvoking("Sj_随机角度"))
			{
				// The integer overload of Random.Range excludes its max, so a new target is picked
				// after 1 or 2 seconds.
				Invoke("Sj_随机角度", Random.Range(1, 3));
			}
			transform.localEulerAngles = new Vector3(0.0f, 
													Mathf.LerpAngle(transform.localEulerAngles.y, 
													Mathf.MoveTowardsAngle(transform.localEulerAngles.y, 
													float_目标角度, 
													float_转速 * Time.deltaTime),	
													0.1f));
		}
		else
		{
			transform.Rotate(Vector3.up * Time.deltaTime * float_转速);
		}
	}
	
	private void Sj_随机角度()
	{
		float_目标角度 = Random.Range(float_角度a, float_角度b);	
	}
}
