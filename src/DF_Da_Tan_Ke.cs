/*
 * Drives one enemy tank against the tank held in WF_Tan_Ke.this_我方坦克. It joins the battle
 * manager's enemy list, reloads each turret over time, and aims turrets and barrels at the target
 * while it is inside the alert radius. It fires when a turret is loaded and dies at zero HP.
 * Turret i shares index i with its reload values, barrel, shell prefab and attack power, and owns
 * muzzles 2i and 2i+1.
 */
using UnityEngine;

public class DF_Da_Tan_Ke : MonoBehaviour
{
	public int int_HP = 0;
	public int[] int_攻击力;

	public Pao_Dan[] pd_炮弹;
	
	public float[] float_装弹值;
	public float[] float_装弹速度;
	public float[] float_装弹总量;
	
	public Transform[] trans_炮塔_sz;
	public Transform[] trans_炮管_sz;
	public Transform[] trans_炮口_sz;
	
	public Transform trans_地图坐标;
	public Transform trans_开火火花;
	public Transform trans_坦克废墟;
	
	private float float_转塔下限 = 0.0f;
	private float float_转塔上限 = 360.0f;
	private float float_仰角上限 = 330.0f;
	private float float_仰角下限 = 30.0f;
	private float float_炮塔转速 = 50.0f;
	
	private float float_警觉半径 = 50.0f;
	
	private bool bool_攻击状态 = false;

	private Vector3 v3_当前角度 = Vector3.zero;
	private Vector3 v3_目标角度 = Vector3.zero;
	
	private Transform trans_我方坦克;
	private Transform[] trans_敌方坦克临时_sz;
	
	private void Start()
	{
		name = "敌方坦克";
		trans_敌方坦克临时_sz = Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz;
		// Grows the shared enemy array by one: the old entries are copied, then this tank goes
		// into the new last slot.
		Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz = new Transform[trans_敌方坦克临时_sz.Length + 1];
		for (int i = 0; i < trans_敌方坦克临时_sz.Length; ++i)
		{
			Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz[i] = trans_敌方坦克临时_sz[i];
		}
		Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz[trans_敌方坦克临时_sz.Length] = transform;
		
		trans_地图坐标.parent = null;
		trans_地图坐标.position = new Vector3(transform.position.x, -45.0f, transform.position.z);
		trans_地图坐标.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f);
		trans_我方坦克 = WF_Tan_Ke.this_我方坦克.transform;
	}
	
	private void Update()
	{
		for (int i = 0; i < trans_炮塔_sz.Length; ++i)
		{                                                   //如果"当前装弹值"小于等于"装弹总量"
			if (float_装弹值[i] <= float_装弹总量[i])            //则添加一个"装弹速度*上一帧执行的"
			{
				float_装弹值[i] += float_装弹速度[i] * Time.deltaTime;
			}
		}		
		Gj_攻击行为();
	}

	private void Gj_攻击行为()
	{
		//此距离小于警觉半径
		if (Vector3.Distance(transform.position , trans_我方坦克.position) < float_警觉半径)
		{
			//攻击状态打开
			bool_攻击状态 = true;
		}
		else if (Vector3.Distance(transform.position, trans_我方坦克.position) > float_警觉半径)
		{
			//攻击状态关闭
			bool_攻击状态 = false;
		}

		if (bool_攻击状态)
		{
			foreach (Transform t in  trans_炮塔_sz)
			{
				// The turret looks at the target, and that yaw plus 180° becomes the goal. It
				// turns toward the goal at up to 50°/s, and +360 then % 360 keeps the result in
				// 0–360.
				v3_当前角度 = t.localEulerAngles;
				t.LookAt(trans_我方坦克);
				t.localEulerAngles = new Vector3(0.0f, t.localEulerAngles.y + 180.0f);
				v3_目标角度 = t.localEulerAngles;
				t.localEulerAngles = new Vector3(0, Mathf.Clamp((Mathf.MoveTowardsAngle(v3_当前角度.y, v3_目标角度.y,
																			float_炮塔转速 * Time.deltaTime) + 360.0f) % 360.0f,
																float_转塔下限,
																float_转塔上限));
//炮塔对准敌方坦克

				
			}
			foreach (Transform t in  trans_炮管_sz)
			{
				v3_当前角度 = t.localEulerAngles;
				t.LookAt(trans_我方坦克);
				v3_目标角度 = t.localEulerAngles;
				t.localEulerAngles = new Vector3(Mathf.MoveTowardsAngle(v3_当前角度.x,
																		v3_目标角度.x, 
																		float_炮塔转速 * Time.deltaTime),180.0f);
				//炮塔俯仰对准敌方坦克
				if (t.localEulerAngles.x < float_仰角上限)//x轴俯仰仰角度
				{
					if (t.localEulerAngles.x >= 180.0f)
					{
						t.localEulerAngles = new Vector3(float_仰角上限, t.localEulerAngles.y);
					}
				}
				if (t.localEulerAngles.x > float_仰角下限)
				{
					if (t.localEulerAngles.x < 180.0f)
					{
						t.localEulerAngles = new Vector3(float_仰角下限, t.localEulerAngles.y);
					}
				}
			}
			//执行开火前判断
			for (int i = 0; i < trans_炮塔_sz.Length; ++i)
			{
				if (float_装弹值[i] > float_装弹总量[i])
				{
					//随机从两门炮中选出一门炮来执行开火函数(0、1、2、3)
					int x = i * 2 + UnityEngine.Random.Range(0,2);
					Ray ray = new Ray(trans_炮管_sz[i].position, trans_炮口_sz[x].position - trans_炮管_sz[i].position);
					RaycastHit hit;

					// Fires only if nothing lies between the barrel and the chosen muzzle.
					if (Physics.Raycast(ray, out hit, Vector3.Distance(trans_炮口_sz[x].position,trans_炮管_sz[i].position)) == false)
					{
						Kh_开火(x);
					}
				}
			}
		}
	}
	
	private void Bg_被攻击(int int_攻击力)
	{
		int_HP -= int_攻击力;
		bool_攻击状态 = true;	
		// At zero or below, a wreck replaces the tank, and the remaining count drops only when
		// int_过关条件 is 1. The kill text shows total minus remaining, e.g. 10 total with 7 left
		// gives 3/10.
		if (int_HP <= 0)
		{
			Instantiate(trans_坦克废墟, transform.position, transform.rotation);	
			if (Zhan_Chang_Guan_Li.this_战场管理器.int_过关条件 == 1)
			{
				Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量--;	
			}
			She_Xian_Ji.this_主摄像机.text_歼敌数.text = "歼敌："  + (Zhan_Chang_Guan_Li.this_战场管理器.int_敌人总数 - Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量)  + "/" + Zhan_Chang_Guan_Li.this_战场管理器.int_敌人总数;
			Destroy(trans_地图坐标.gameObject);
			Destroy(gameObject);
		}
	}
	
	private void Kh_开火(int i)
	{
		Pao_Dan pd_炮弹实例;
		Ray ray = new Ray(trans_炮口_sz[i].position, trans_炮口_sz[i].forward);

		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.name == "我方坦克")
			{
		        // Only a shot whose ray first hits the collider named 我方坦克 spends one reload unit.
		        // At reload speed s, the turret then waits about 1/s seconds before firing again.
		        float_装弹值[i / 2]--;
			    Instantiate(trans_开火火花, trans_炮口_sz[i].position, trans_炮口_sz[i].rotation);
			    v3_当前角度 = trans_炮口_sz[i].localEulerAngles;
			    // The muzzle is tilted by up to ±5° pitch and ±7° yaw only while the shell spawns,
			    // then restored.
			    trans_炮口_sz[i].localEulerAngles = new Vector3(UnityEngine.Random.Range(-5.0f, 5.0f), UnityEngine.Random.Range(-7.0f, 7.0f));
				pd_炮弹实例 = Instantiate(pd_炮弹[i / 2], trans_炮口_sz[i].position, trans_炮口_sz[i].rotation) as Pao_Dan;
				pd_炮弹实例.int_攻击力 = int_攻击力[i / 2];
			    trans_炮口_sz[i].localEulerAngles = v3_当前角度;
			}
		}
	}
}
