/*
 * Scrolls the renderer's shared material texture vertically, reversing and tripling speed while
 * CandyEach.isMoveUp holds.
 */
using UnityEngine;

public class Background: MonoBehaviour {
	private CandyEach candyEach;
	 float y;
	// Use this for initialization
	void Start () {
	
	}


	void Update ()
	{

		//offset	
		if(CandyEach.isMoveUp){
			y = Mathf.Repeat(Time.time * -GameManeger.Speed*3, 1);
		}else{
			y = Mathf.Repeat(Time.time * GameManeger.Speed, 1);
		}
		Vector2 textureOffset= new Vector2(0, y);
		// Sharing the material means every renderer using it scrolls too.
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", textureOffset);
	}


	
}
