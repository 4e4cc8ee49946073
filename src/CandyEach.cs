/*
 * Drives one candy or bomb on the belt. Each frame it moves the object vertically while its x lies
 * strictly between startingPoint and EndPoint: down at Speed*10, or up at Speed*30 while the
 * shared isMoveUp flag is set. HandleMissCandies turns a candy that leaves the bottom of the
 * screen into a belt return that lifts every candy until the missed one reaches the top.
 * HandleSwipe maps the pointer through SetCameraSize, raycasts, and remembers the pressed candy by
 * parent tag and sibling index in static fields. A drag onto a box then scores, counts a combo or
 * fires the bomb blast. Score, Combos and isMoveUp are static and shared with the spawner and
 * GameManeger, which reset them between rounds.
 */
using UnityEngine;
using System.Collections;

public class CandyEach : MonoBehaviour
{
    public GameObject Dullscreen;
	Vector3 mousePosDown;
	Vector3 mousePosUp;
	public GameObject startingPoint;
	public GameObject EndPoint;
	public static  CandyEach Candy=null;
	public bool isTouch;
	/// <summary>
	/// Static, so every candy compares against the same pressed identity. After a scored swipe it
	/// is set to -1 so no candy matches it.
	/// </summary>
	private static int touchedChildIndex;
	private static string touchedParentTag;
	Vector3 Move;
	GameObject g;
	/// <summary>
	/// Static: one missed candy reverses the belt for all candies, and CandyManeger spawns nothing
	/// while it is set.
	/// </summary>
	public static bool isMoveUp,isCandyGet;
	public bool endAnimationFrame;
	public bool startframe;
    public static int Score;
	public static int Combos;
    /// <summary>
    /// Counts candies pulled to the origin by the circle power-up. GameManeger pays 10 points for
    /// each and resets it to 0.
    /// </summary>
    public static int NumOfcandiesAtCircularOption;
	public GameObject SwipeAnimation;
	public bool endAnim;
	public bool isBlast;
	private bool touchOnBomb;
	public GameObject BombBlast;
	/// <summary>
	/// The missed candy's identity. Only that candy, or a bomb, ends the belt return when it
	/// reaches the top.
	/// </summary>
	private static string missedParentTag;
	private static  int missedChildIndex;
    // Use this for initialization
	void Awake()
	{
		// Same height as CandyManeger's spawn point, (0, 2.5).
		gameObject.transform.position = new Vector2(0, 2.5f);
		isTouch = false;
	}
	void Start () {
        // The counter is static, so each candy that starts resets it for all candies.
        NumOfcandiesAtCircularOption = 0;
         
    }
	// Update is called once per frame
	void Update () {
        if (Dullscreen.activeSelf)
        {
            gameObject.SetActive(false);
        }
		if (gameObject.transform.position.x > startingPoint.transform.position.x)
		{
			if (gameObject.transform.position.x < EndPoint.transform.position.x)
			{
				if (isMoveUp)
				{
					// Up is three times as fast as down. At Speed 0.15 a candy rises at 4.5
					// units/s and falls at 1.5 units/s; at Speed 0 it stays still.
					Move.y = GameManeger.Speed*30;
				}
				else
				{
					Move.y = -GameManeger.Speed*10;
				}
				transform.Translate(Move * Time.deltaTime);

			}
		}
		HandleMissCandies();
		// Swipes are ignored while the belt is returning.
		if(!isMoveUp)
		{
			HandleSwipe();
		}
      
            if (PowerUps.isCandyAnimationPressed)
            {
            Debug.Log("in candy animation candy each");
                // A candy not yet at y 0 is counted once and moved to the origin, where y is 0, so
                // later frames skip the count.
                if (gameObject.transform.position.y != 0)
                {
                    NumOfcandiesAtCircularOption++;
                    gameObject.transform.position = new Vector3(0, 0, 0);
                }
                
                    // A new one-second coroutine starts on every frame the flag stays set; the
                    // first one to finish hides the candy.
                    StartCoroutine(Candy_Activefalse());
                 
            }
    }
     
     
    private IEnumerator Candy_Activefalse()
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }


	public void HandleMissCandies()
	{
		// A screen y below 0 means the candy fell past the bottom edge. The belt reverses for all
		// candies, the combo streak drops to 0 and this candy is recorded as the missed one.
		if (Camera.main.WorldToScreenPoint(gameObject.transform.position).y < 0  && gameObject.activeSelf)
		{
            isMoveUp = true;
            SfxPlayer.instance.playSound(SfxPlayer.instance.BeltReturn);
            missedParentTag = gameObject.transform.parent.tag;
            missedChildIndex = gameObject.transform.GetSiblingIndex();
            Combos = 0;
		}
		if (isMoveUp)
		{
			// 2.6 is just above the 2.5 spawn height, so each returning candy is hidden once it
			// gets back to the top.
			if (gameObject.transform.position.y > 2.6f)
			{
                
				gameObject.SetActive(false);
                if(missedParentTag == gameObject.transform.parent.tag && missedChildIndex == gameObject.transform.GetSiblingIndex())
                {
                    isMoveUp = false;
                }
                else if (gameObject.tag == "Bomb")
                {
                    isMoveUp = false;
                }
            }
		}
	}
	public void HandleSwipe()
	{
		// Pixels become 0..1 viewport units (for example 540,960 on a 1080x1920 screen gives
		// 0.5,0.5). The point then goes through the inverse of SetCameraSize's matrix and is
		// scaled about originDelta by touchPointMultiplier before the 2D raycast.
		SetCameraSize.scs.LateUpdate();
		Vector3 point = Input.mousePosition;
		point.x /= Screen.width;
		point.y /= Screen.height;
		point = SetCameraSize.scs.m.inverse.MultiplyPoint(point);
		point.x -= SetCameraSize.scs.originDelta.x;
		point.y -= SetCameraSize.scs.originDelta.y;
		point.x *= SetCameraSize.scs.touchPointMultiplier.x;
		point.y *= SetCameraSize.scs.touchPointMultiplier.y;
		point.x += SetCameraSize.scs.originDelta.x;
		point.y += SetCameraSize.scs.originDelta.y;
		Vector3 p = Camera.main.ViewportPointToRay(point).origin;
		var mousePos2D = new Vector2(point.x, point.y);
		RaycastHit2D hit = Physics2D.Raycast(mousePos2D, Camera.main.transform.forward, 100);
		if (Input.GetMouseButtonDown(0))
		{
			if (hit.collider!=null)
			{
				
				if (hit.collider.gameObject.tag == "Candy")
				{
					isTouch = true;
				    touchedParentTag = hit.collider.gameObject.transform.parent.tag;
					touchedChildIndex = hit.collider.gameObject.transform.GetSiblingIndex();
					mousePosDown = Input.mousePosition;
				}
                if(hit.collider.gameObject.tag == "Bomb")
                {
                    touchOnBomb = true;
                    mousePosDown = Input.mousePosition;
                }
                Debug.Log("in press");
			}
			else
			{
				Debug.Log("collider is null");
			}
		}
		// Every candy runs this against the same hit, so the static tag and index checks below
		// decide which one candy acts.
		if (Input.GetMouseButton(0) && hit.collider!=null)
		{
           
			if ((GameManeger.Speed>0) || PowerUps.isBeltOptionPressed)
			{
                if (touchOnBomb && hit.collider.gameObject.tag == "CandyBoxes")
                {
                    touchOnBomb = false;
                    mousePosUp = Input.mousePosition;
                    
                    // With a press at y 500 and the pointer over a box at y 500.4, the difference
                    // is -0.4 and the bomb blows up.
                    float difference = mousePosDown.y - mousePosUp.y;
                    Debug.Log("difference "+difference);
                    // A bomb only blows up when the vertical drag from where it was pressed is under
                    // 1 pixel, so it must be dragged level onto a box.
                    if ((difference <1.0f && difference >-1.0f)  &&  gameObject.tag == "Bomb")
                    {
                        Debug.Log("value of diff"+difference);
                        BombBlast.transform.position = gameObject.transform.position;
                        BombBlast.SetActive(true);
                        SfxPlayer.instance.playSound(SfxPlayer.instance.CandySwipe);
                        SfxPlayer.instance.playSound(SfxPlayer.instance.Blast);

                        isBlast = false;
                        gameObject.SetActive(false);

                    }
                }
            }
			if ((GameManeger.Speed > 0) || PowerUps.isBeltOptionPressed)
			{
				if (hit.collider.gameObject.tag == "CandyBoxes" && isTouch)
				{
					if (hit.collider.gameObject.transform.parent.tag == touchedParentTag)
					{
						
						mousePosUp = Input.mousePosition;
						Debug.Log("\tmousePosUp" + mousePosUp);
						Debug.Log("\tmousePosdown" + mousePosDown);
						// The difference is positive when the pointer moved down. The range keeps
						// drags from 29 px up to 99 px down: a press at 800 over a box at 720
						// gives 80 and is accepted, while 890 gives -90 and is rejected.
						float difference = mousePosDown.y - mousePosUp.y;
						Debug.Log("difference " + difference);
						if ((difference < 100 && difference > -30) && gameObject.transform.tag == "Candy" && gameObject.transform.GetSiblingIndex() == touchedChildIndex && gameObject.transform.parent.tag == touchedParentTag)
						{
							SwipeAnimation.SetActive(true);
							SwipeAnimation.transform.position = gameObject.transform.position;
							// The candy snaps onto the box. Clearing endAnimationFrame keeps it
							// visible past the belt ends until the flag is true again.
							gameObject.transform.position = hit.collider.gameObject.transform.position;
							SfxPlayer.instance.playSound(SfxPlayer.instance.CandySwipe);
							gameObject.GetComponent<Animation>().Play("DullCandy");
                            SfxPlayer.instance.playSound(SfxPlayer.instance.LaughFace);
                            endAnimationFrame = false;
							Combos++;
							// Clearing the pressed identity stops any other candy from scoring on
							// the same drag. Each accepted drop adds 10 points and one combo.
							touchedParentTag = null;
							touchedChildIndex = -1;
							isTouch = false;
                            isCandyGet = true;
                            Score += 10;
						}
					}
					
				}

			}
			
			
		}
		if(endAnim)
		{
			SwipeAnimation.SetActive(false);
		}
		// Outside either marker the candy no longer moves, and it is hidden once endAnimationFrame
		// is set.
		if (gameObject.transform.position.x > EndPoint.transform.position.x || gameObject.transform.position.x < startingPoint.transform.position.x)
		{
			if (endAnimationFrame)
			{
				gameObject.SetActive(false);
			} 
		}
		if (isBlast)
		{
			BombBlast.SetActive(false);
		}
	}
}
