/*
 * Plays a 5×5 sprite-sheet animation on this object's material, pushes nearby rigidbodies once,
 * then removes the effect. Start shows the first cell and starts the frame coroutine. It then
 * unparents the two particle transforms so they survive the effect's destruction, and applies the
 * blast. The coroutine steps through every cell and finally destroys the parent object.
 */
using UnityEngine;
using System.Collections;

public class Bao_Zha_Huo_Hua : MonoBehaviour 
{
    public Transform trans_烟雾粒子;
    public Transform trans_火星粒子;
	private int int_行列数 = 5;
	public float float_播放速度 = 0.033333335f;
	public float float_冲击半径 = 10.0f;
	public float float_冲击力 = 10.0f;
	public float float_爆点偏移 = 5.0f;
	
	private void Start () 
	{
		// Each cell covers 1/5 = 0.2 of the texture per axis. Offset (0, 0.8) selects the top-left
		// cell, since UV y grows upward.
		renderer.material.mainTextureScale = new Vector2(1.0f / int_行列数,	//动态图片行偏移
                                                        1.0f / int_行列数);	//动态图片列偏移
        renderer.material.mainTextureOffset = new Vector2(0.0f, 
                                                        1.0f - 1.0f / int_行列数);
		StartCoroutine(Xt_协同程序());

        if (trans_火星粒子 != null)
        {
            trans_火星粒子.parent = null;
        }
        if (trans_烟雾粒子 != null)
        {
            trans_烟雾粒子.parent = null;
        }

        Collider[] c = Physics.OverlapSphere(transform.position, float_冲击半径);
        foreach (Collider col in c)
        {
            if (col.rigidbody)
            {
                col.rigidbody.AddExplosionForce(float_冲击力,	//攻击大小
                                                transform.position, //"从哪里攻击"
                                                float_冲击半径,	//"攻击半径"
                                                float_爆点偏移);	//"爆点偏移"
            }
        }
    }
	
	private IEnumerator Xt_协同程序()
	{
		float float_步幅 = 1.0f / int_行列数;
		float float_相位y = 1.0f - float_步幅;
		// Cells run left to right, then one row down: 25 frames at about 0.033 s each, so roughly
		// 0.83 s before the parent is destroyed.
		for (int y = 1; y <= int_行列数; ++y)
		{
			float float_相位x = 0.0f;
			for (int x = 1; x <= int_行列数; ++x)
			{
				renderer.material.mainTextureOffset = new Vector2(float_相位x, 
																float_相位y);
				yield return new WaitForSeconds(float_播放速度);
				float_相位x += float_步幅;
			}
			float_相位y -= float_步幅;
		}
		Destroy(transform.parent.gameObject);
		yield return null;
	}
}
