/*
 * At Start, and only if Gameplay is active, takes six boxes from ObjectCachesManager pools and
 * places them on shuffled slots.
 */
using UnityEngine;

public class BoxesManeger : MonoBehaviour {
	
	public GameObject Gameplay;
	public GameObject[] EmptyGameObjects;
	private int no_Of_Candy;
	private int Randomvalue_Pos;
	public GameObject g;
	int size=6;

	// Use this for initialization
	void Start ()
	{
		if(Gameplay.activeSelf)
		{
			candyBoxes();	
		}
	}
	
	void candyBoxes()
	{
		int size_ofCandyBoxes=0;
		// The number of box types grows with level: level 2 gives 3, and level 6 or higher caps at
		// 6.
		if(GameManeger.Get_Level()<6)
		{
			size_ofCandyBoxes=GameManeger.Get_Level()+1;
		}
		else
		{
			size_ofCandyBoxes=6;
		}
		//  cache pools based on level ups 
			for (int i=0;i<size;i++)
			{
		
				// Slots up to the level get types in order, so each unlocked type appears at least
				// once.
				if(i<=GameManeger.Get_Level())
				{
				no_Of_Candy=i;
				}else{
				no_Of_Candy=Random.Range(0,size_ofCandyBoxes);
				}
				
				GameObject candy_BoxClone=ObjectCachesManager.instance.AllBoxTypeCaches[no_Of_Candy].getObj();
				// Swaps slot positions using g as a temporary, shuffling positions Fisher-Yates
				// style.
				Randomvalue_Pos=Random.Range(i,size);
				g.transform.position=EmptyGameObjects[i].transform.position;
				EmptyGameObjects[i].transform.position=EmptyGameObjects[Randomvalue_Pos].transform.position;
				EmptyGameObjects[Randomvalue_Pos].transform.position=g.transform.position;
		
				candy_BoxClone.transform.position=EmptyGameObjects[i].transform.position;
				candy_BoxClone.transform.rotation=EmptyGameObjects[i].transform.rotation;
			
			
			}

	}
	
	void Update()
	{
	}
}
