/*
 * Camera script for the scene-0 and menu screens. Awake loads the save, and Start pins the
 * trans_是键根轴_sz roots to the bottom-left of the view and the trans_否键根轴_sz roots to the
 * bottom-right. Update forwards clicks or touches on colliders as a Jf_激发 message unless
 * Quan_Ju.bool_屏蔽界面操控 is set.
 */
using UnityEngine;

public class ZJM_She_Xian_Ji : MonoBehaviour 
{
	public Transform[] trans_是键根轴_sz;
	public Transform[] trans_否键根轴_sz;
		
	public TextMesh JiaZaiHint;
    private float jiazaiLoop;
    private int jiazaiIndex;
    private string[] dot=new string[6]{".","..","...","....",".....","......"};
	
	private void Awake()
	{
		Quan_Ju.Gat_读取存档();
	}

	private void Start()
	{
		foreach (Transform trans in trans_是键根轴_sz)
		{
			// Viewport (0,0) and (1,0) are the bottom corners, and z 0.4 is the distance in front
			// of the camera.
			trans.position = camera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0.4f));
		}
		foreach (Transform trans in trans_否键根轴_sz)
		{
			trans.position = camera.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, 0.4f));
		}
	}

    private void Update()
	{
		// In scene 0, JiaZaiHint's dots grow from one to six, advancing every 0.2 s, and the 主界面
		// scene loads after 2 s.
		if (Application.loadedLevel == 0)
		{
			if (Time.timeSinceLevelLoad > 2.0f)
			{
				Application.LoadLevel("主界面");
			}
			if (Time.time-jiazaiLoop>0.2f)
			{
				JiaZaiHint.text = "加载中" + dot[jiazaiIndex];
				jiazaiIndex++;
				jiazaiLoop = Time.time;
				if (jiazaiIndex>=dot.Length)
				{
					jiazaiIndex = 0;
				}
			}
		}	
			
		if (Application.platform==RuntimePlatform.IPhonePlayer)
		{
			foreach (Touch t in Input.touches)
			{
				if (t.phase==TouchPhase.Began)
				{
			   		Ray ray = camera.ScreenPointToRay(new Vector3(t.position.x ,t.position.y , 0));
			   		RaycastHit hit;
			    	if (Physics.Raycast(ray, out hit) && !Quan_Ju.bool_屏蔽界面操控)
			    	{
			        	hit.collider.SendMessage("Jf_激发", SendMessageOptions.DontRequireReceiver);
			    	}
				}
			}
		}
		else
		{
			if (Input.GetButtonDown("Fire1"))
			{
			   	Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			   	RaycastHit hit;
			    if (Physics.Raycast(ray, out hit) && !Quan_Ju.bool_屏蔽界面操控)
			    {
			        hit.collider.SendMessage("Jf_激发", SendMessageOptions.DontRequireReceiver);
			    }
			}
		}
	}
}
