/*
 * Registers itself as the static instance on Awake, starts the Android plugin and shows a banner
 * ad, then loads the stored music flag and copies it into Quan_Ju. MusicSwitch flips that flag and
 * saves it to PlayerPrefs.
 */
using UnityEngine;

public class CmBillingManager : MonoBehaviour {

	public delegate void BillingCallback(string index,int code);
	public static CmBillingManager Instance = null;
	//支付回调
	public BillingCallback payCallback = null;

	[HideInInspector]
	public bool DebugMode = false;
	private bool bMusicEnabled;//是否播放音乐
	public bool BMusicEnabled { 
		get {
			return bMusicEnabled;
		}
	}
	[HideInInspector]
	public float TopPercent;//广告条位置

	//启动时初始化计费，声音开关随音乐设置
	void Awake () {
		// This must run first because it loads the saved music setting; before that the field is
		// still false.
		InitBillingManager ();
		Quan_Ju.bool_声音开启 = BMusicEnabled;
	}

	void Update () {
	}
	//初始化计费
	public void InitBillingManager(){
		Instance = this;
		//回调初始化
		InitializeApp ();
		//设置音乐
		MusicEnabled ();
	}
	//发起付费请求
	public void Billing(string index){
	}

	//永久付费
	public bool BillingForever(string index)
	{
		return true;
	}
	
	//显示游戏墙
	public void MoreGame()
	{
		PelmeNixAndroid.Instance.ShowMoreGames();
	}
	
	//显示插屏
	public void ShowInterstitial()
	{
	}
	
	public void ExitGame()
	{
		Application.Quit();
	}

	#region 回调
	private void OnBillingResult(string result){
		Debug.Log("BillingResult="+result);
	}
	#endregion

	//音乐开关
	public bool MusicSwitch(){
		bMusicEnabled = !bMusicEnabled;
		// The setting is stored as 1 or 0 under "music", and MusicEnabled reads it back on the
		// next start.
		PlayerPrefs.SetInt ("music", bMusicEnabled ? 1 : 0);
		return bMusicEnabled;
	}
	//初始化应用
	private void InitializeApp(){
		PelmeNixAndroid.Instance.InitializeApp ();
		// For example, a screen 1920 pixels high with TopPercent 0.1 gives 192, and the int cast
		// drops any fraction.
		PelmeNixAndroid.Instance.ShowAdvertisement((int)(Screen.height * TopPercent));
	}
	//设置音乐是否开启
	private void MusicEnabled(){
		// If the key is missing the default is 0, so music starts off on a first run.
		bMusicEnabled = (PlayerPrefs.GetInt ("music", 0) == 0) ? false : true;
	}
}
