/*
 * Hands out pooled GameObjects in turn and groups the pools by kind. ObjCache parks each pooled
 * object at one position and deactivates it in Awake; getObj activates and returns the next one.
 * ObjectCachesManager exposes itself through a static instance and gathers its inspector-assigned
 * box, candy and bomb caches into arrays for indexed access.
 */
using UnityEngine;

[SerializeField]
public class ObjCache :MonoBehaviour
{

	public GameObject[] objs;
	public Vector3 position;
	public int size;
	int activeIndex;
	
	
	void Awake()
	{
		size = objs.Length;
		for (int i = 0; i < size; i++) 
		{
			objs[i].transform.position=position;
			objs[i].SetActive(false);
		}

	}

	public GameObject getObj()
	{

		// The compare uses the old index and then increments it. With size 3 and activeIndex
		// starting at 0, calls return 1, 2, 0, 1, so the first object handed out is index 1.
		if(activeIndex++>size-2)
			activeIndex=0;
		objs[activeIndex].SetActive(true);
		return objs[activeIndex];
	}
}
public class ObjectCachesManager : MonoBehaviour 
{
	
	public static ObjectCachesManager instance;
	public ObjCache BoxType1Cache;
	public ObjCache BoxType2Cache;
	public ObjCache BoxType3Cache;
	public ObjCache BoxType4Cache;
	public ObjCache BoxType5Cache;
	public ObjCache BoxType6Cache;

	public ObjCache CandyType1Cache;
	public ObjCache CandyType2Cache;
	public ObjCache CandyType3Cache;
	public ObjCache CandyType4Cache;
	public ObjCache CandyType5Cache;
	public ObjCache CandyType6Cache;

	public ObjCache[] AllBoxTypeCaches;
	public ObjCache[] AllCandyTypeCaches;

	public ObjCache[] AllBombType;

	public ObjCache BombType;

	void Awake()
	{
		instance = this;
		AllBoxTypeCaches = new ObjCache[6] {BoxType1Cache,BoxType2Cache,BoxType3Cache,BoxType4Cache,BoxType5Cache,BoxType6Cache	};
		AllCandyTypeCaches = new ObjCache[6] {CandyType1Cache,CandyType2Cache,CandyType3Cache,CandyType4Cache,CandyType5Cache,CandyType6Cache};
		AllBombType = new ObjCache[1]{BombType};
	}


 }
