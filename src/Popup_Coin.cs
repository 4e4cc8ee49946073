/*
 * Handles the buy-coins popup's two buttons. Each plays the click sound, hides the popup and
 * reopens the shop on its buy-coins tab, with the free-coins and power-up tabs hidden.
 */
using UnityEngine;

public class Popup_Coin : MonoBehaviour {
	public GameObject ShopScreen;
	public GameObject Popup_BuyCoinsScreen;
	public GameObject FreeCoinsScreen;
	public GameObject PowerUpsScreen;
	public GameObject BuyCoinsScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Onclick_Cross()
	{
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Popup_BuyCoinsScreen.SetActive (false );
		ShopScreen.SetActive (true );
		FreeCoinsScreen.SetActive (false);
		PowerUpsScreen.SetActive (false);
		BuyCoinsScreen.SetActive (true);
	}
	/// <summary>
	/// Does the same steps as Onclick_Cross, so both buttons lead back to the same shop view.
	/// </summary>
	public void Onclick_Buy()
	{
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Popup_BuyCoinsScreen.SetActive (false);
		ShopScreen.SetActive (true );
		FreeCoinsScreen.SetActive (false);
		PowerUpsScreen.SetActive (false);
		BuyCoinsScreen.SetActive (true);
	}
}
