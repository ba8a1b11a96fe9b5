// Stand-in for the PelmeNixAndroid ad / more-games SDK bridge, which is not part of this build:
// it logs what it is asked, nothing more.
using UnityEngine;

public class PelmeNixAndroid
{
	public static PelmeNixAndroid Instance = new PelmeNixAndroid();

	public void InitializeApp() { Debug.Log("PelmeNixAndroid.InitializeApp"); }
	public void ShowAdvertisement(int top) { Debug.Log("PelmeNixAndroid.ShowAdvertisement " + top); }
	public void ShowMoreGames() { Debug.Log("PelmeNixAndroid.ShowMoreGames"); }
}
