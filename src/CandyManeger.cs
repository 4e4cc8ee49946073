/*
 * Spawns pooled candies at (0, 2.5) on a repeating timer. The interval shrinks by 0.1 s per level
 * from 1.8 s down to a floor of 0.8 s (level 10 onward). Each spawn chooses among level+1 candy
 * types, capped at 6, and skips spawning while the belt returns or is stopped, or while gameplay
 * is hidden.
 */
using UnityEngine;
using System;

public class CandyManeger : MonoBehaviour {

    private float baseSpawnTime = 1.8f;
	public static GameManeger Gamemngr_Instance;
	float spawnDelay = 2.5f;
	float spawnTime;
	
	int candy_num;
	Vector2 SpawnPosition = new Vector2(0, 2.5f);
    public GameObject GamePlay;
	public static CandyManeger cm = null;
	void  Awake()
	{
		cm = this;

	}
	void Start()
	{

			spawnTime = baseSpawnTime - GameManeger.Get_Level()/ 10f;
			if (spawnTime < .8f)
			{
				spawnTime = .8f;
			}
			InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}

    void Spawn()
	{
        int candyTypeCount;

		if(GameManeger.Get_Level() < 6)
		{
			candyTypeCount = GameManeger.Get_Level() + 1;
		}
		else
		{
			candyTypeCount = 6;
		}
			candy_num = UnityEngine.Random.Range(0, candyTypeCount);
		
		if (CandyEach.isMoveUp == false && GameManeger.Speed > 0 &&GamePlay.activeSelf == true && PowerUps.isBeltOptionPressed == false)
		{
			// From level 5 up, a bomb replaces the candy whenever the seconds left are a positive
			// multiple of 5.
			if (Gamemngr_Instance.GameOverTimer %5 == 0 && Gamemngr_Instance.GameOverTimer>0 && GameManeger.Get_Level() > 4 )
			{
				GameObject instance = ObjectCachesManager.instance.BombType.getObj();
				instance.transform.position = SpawnPosition;
			}
			else
			{
				GameObject instance = ObjectCachesManager.instance.AllCandyTypeCaches[candy_num].getObj();
				instance.transform.position = SpawnPosition;
			}
		}
	}

	void Update()
	{
	}
}
