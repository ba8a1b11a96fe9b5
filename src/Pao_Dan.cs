/*
 * Casts a ray exactly one frame's step long, float_速度 × deltaTime, before moving, so a collider
 * lying within that step is hit rather than stepped over.
 */
using UnityEngine;

public class Pao_Dan : MonoBehaviour
{
	public int int_攻击力 = 0;
	public float float_速度 = 100.0f;
	
	//沿前方飞行，击中物体时把攻击力发给它
	private void Update()
	{
		float float_步长 = float_速度 * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit, float_步长))
		{
			hit.collider.SendMessage("Bg_被攻击", int_攻击力, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
		transform.position = transform.position + transform.forward * float_步长;
	}
}
