using UnityEngine;

public class ANimationHandler : MonoBehaviour 
{

	public bool endOfAngryFace;
	public bool endOfHappyFace;

	int angryFaceState=2;

	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if (gameObject.tag == "CandyMachineAnimation")
		{
				
				// The machine animation freezes while moving up; otherwise it runs at ten times
				// game speed.
				if (CandyEach.isMoveUp)
				{
					gameObject .GetComponent<Animator>().speed = 0; 
						
				}
				else{

						gameObject .GetComponent<Animator>().speed = GameManeger.Speed*10; 
					
					}
			
		}

		if (gameObject.tag == "Face")
		{
				Animator anim=gameObject.GetComponent<Animator>();	
				// Repeats every frame while isMoveUp holds, until endOfAngryFace is set; the sound
				// plays only as the face turns angry.
				if (CandyEach.isMoveUp && endOfAngryFace==false)
				{
					if (anim.GetInteger("FaceAnim") != angryFaceState)
						SfxPlayer.instance.playSound(SfxPlayer.instance.AngryFace);
					anim.SetInteger("FaceAnim",angryFaceState); 
					
				}

				if (CandyEach.isCandyGet && endOfHappyFace==false)
				{
					   anim.SetInteger("FaceAnim",1); 
						SfxPlayer.instance.playSound(SfxPlayer.instance.LaughFace);
					// Clearing the flag plays the laugh once per catch.
					CandyEach.isCandyGet=false;
				}

				// Runs last, so an end flag overrides this frame's face choice.
				if (endOfHappyFace==true || endOfAngryFace==true)
				{
					anim.SetInteger("FaceAnim",0); 
				}
		}

	
	
	}
}
