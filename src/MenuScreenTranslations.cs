/*
 * Animates the main menu's entrance by sliding each element from an offset back to its scene
 * position. Start records every element's resting position and then displaces it. The logo, pipes
 * and candy top go up 1 unit, the sound, help and shop buttons go right 1 unit, Play goes left 1
 * unit and the button base goes down 2 units. Each Update moves the elements back toward those
 * positions and snaps each one exactly into place once it reaches or passes its target. Update
 * also shows the shop button from level 2 on.
 */
using UnityEngine;
using NeocortexData;

public class MenuScreenTranslations : MonoBehaviour {

	public GameObject CandyTop;
	public GameObject Pipes;
	public GameObject Play;
	public GameObject SoundON;
	public GameObject SoundOff;
	public GameObject Logo_Name;
	public GameObject ButtonBase;
	public GameObject HelpButton;
	public GameObject ShopButton;
	Vector3 HelpButton_pos;
	Vector3 Logo_pos;
	Vector3 CandyTop_pos;
	Vector3 Pipes_pos;
	Vector3 SoundON_pos;
	Vector3 shop_pos;
	Vector3 SoundOff_pos;
	Vector3 Play_pos;
	Vector3 Base_pos;

	/// <summary>
	/// Base rate in units per second. The logo and pipes move at speed*speed/2 = 2, the candy top
	/// at speed/2 = 1, the buttons at speed = 2 and the base at speed*speed = 4, so the candy top
	/// takes about a second and the rest about half a second.
	/// </summary>
	float speed=2f;
	void Start () {

		Neocortex.onMainMenuG (Neocortex.AdPlacement.Neocortex_Bottom);

		SoundON_pos = SoundON.transform.position;
		Pipes_pos = Pipes.transform.position;
		Logo_pos = Logo_Name.transform.position;
		CandyTop_pos = CandyTop.transform.position;

		SoundOff_pos = SoundOff.transform.position;
		Play_pos = Play.transform.position;
		Base_pos = ButtonBase.transform.position;
		HelpButton_pos=HelpButton.transform.position;
		shop_pos=ShopButton.transform.position;


		// The positions must be recorded above before these offsets are applied, because
		// Translations uses them as its targets.
		Logo_Name.transform.position = new Vector3 (Logo_Name.transform.position.x, Logo_Name.transform.position.y + 1, Logo_Name.transform.position.z);
	  
		Pipes.transform.position = new Vector3 (Pipes.transform.position.x, Pipes.transform.position.y + 1, Pipes.transform.position.z);

		CandyTop.transform.position = new Vector3 (CandyTop.transform.position.x, CandyTop.transform.position.y + 1, CandyTop.transform.position.z);

		SoundON.transform.position = new Vector3 (SoundON.transform.position.x + 1, SoundON.transform.position.y , SoundON.transform.position.z );

		SoundOff.transform.position = new Vector3 (SoundOff.transform.position.x + 1, SoundOff.transform.position.y , SoundOff.transform.position.z );

		HelpButton.transform.position = new Vector3 (HelpButton.transform.position.x + 1, HelpButton.transform.position.y, HelpButton.transform.position.z);

		ShopButton.transform.position=new Vector3(ShopButton.transform.position.x+1,ShopButton.transform.position.y,ShopButton.transform.position.z);

		Play.transform.position = new Vector3 (Play.transform.position.x - 1, Play.transform.position.y , Play.transform.position.z );

		ButtonBase.transform.position = new Vector3 (ButtonBase.transform.position.x , ButtonBase.transform.position.y - 2 , ButtonBase.transform.position.z );

		

	  }
	  	
	void Update () {
	

		if (GameManeger.Get_Level () > 1) {
						ShopButton.SetActive(true);
				}

		Translations ();

	  }

	void Translations()
	{
		if(Logo_Name.transform.position.y>Logo_pos.y)
			Logo_Name.transform.Translate(Vector3.down * Time.deltaTime * speed * speed/2);
		else
			Logo_Name.transform.position = Logo_pos;

	    if(Pipes.transform.position.y>Pipes_pos.y)
			Pipes.transform.Translate(Vector3.down * Time.deltaTime * speed * speed/2);
		else
			Pipes.transform.position = Pipes_pos;


		if(CandyTop.transform.position.y>CandyTop_pos.y)
			CandyTop.transform.Translate(Vector3.down * Time.deltaTime * speed/2);
		else
			CandyTop.transform.position=CandyTop_pos;


		// Only SoundON's x is tested, so SoundOff and HelpButton move and snap in step with it.
		// This relies on all three being offset by the same amount in Start.
		if(SoundON.transform.position.x>SoundON_pos.x)
		{
			SoundON.transform.Translate(Vector3.left * Time.deltaTime * speed);
			SoundOff.transform.Translate(Vector3.left * Time.deltaTime * speed);
			HelpButton.transform.Translate(Vector3.left * Time.deltaTime * speed);
		}
		else
		{
			SoundON.transform.position=SoundON_pos;
			SoundOff.transform.position=SoundOff_pos;
			HelpButton.transform.position=HelpButton_pos;

		}

		if(ShopButton.transform.position.x>shop_pos.x)
			ShopButton.transform.Translate(Vector3.left * Time.deltaTime * speed);
		else
			ShopButton.transform.position=shop_pos;

		if(Play.transform.position.x < Play_pos.x)
			Play.transform.Translate(Vector3.right * Time.deltaTime * speed);
		else
			Play.transform.position = Play_pos;


		if(ButtonBase.transform.position.y<Base_pos.y)
			ButtonBase.transform.Translate(Vector3.up * Time.deltaTime * speed * speed);
		else
			ButtonBase.transform.position = Base_pos;




	}

}
