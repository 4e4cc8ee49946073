/*
 * Runs the level-start intro animation for a bonus level (level type 2) or a normal level. Start
 * shows the panels for that level type and hides the rest. It then records each widget's resting
 * position and shifts each widget one unit off screen. Each Update slides every widget back toward
 * its stored position at speed units per second. Once a panel arrives, Update fills in the level
 * number or the target labels.
 */
using UnityEngine;

public class MissionStartManeger : MonoBehaviour {

	public GameObject Levell;
	public GameObject Targetscor;
	public GameObject Mission;
	public GameObject BonusLevel;
	public GameObject TargetCombos;
	public GameObject TargetCombos_Text;
	public GameObject TargetScore;
	public GameObject CandyTop;
	public GameObject candyBottum;
	public GameObject Character;
	public GameObject Continue;
	public GameObject MainMenu;

	private Vector3 Mission_pos;
	private Vector3 TargetScore_pos;
	private Vector3 CandyTop_pos;
	private Vector3 candyBottum_pos;
	private Vector3 Character_pos;
	private Vector3 MainMenu_pos;
	private float speed = 2f;

	void Start () {
		bool isBonus = GameManeger.Get_Level_Type () == 2;
		BonusLevel.SetActive (isBonus);
		TargetCombos.SetActive (isBonus);
		Mission.SetActive (!isBonus);
		TargetScore.SetActive (!isBonus);
		if (!isBonus)
			TargetCombos_Text.SetActive (false);

		// remember the resting positions before moving everything off screen
		Mission_pos = Mission.transform.position;
		TargetScore_pos = TargetScore.transform.position;
		CandyTop_pos = CandyTop.transform.position;
		candyBottum_pos = candyBottum.transform.position;
		MainMenu_pos = MainMenu.transform.position;
		Character_pos = Character.transform.position;

		// The offsets are in world units. Mission panels and the character go left, target panels
		// and the menu buttons go right, the top candy goes up and the bottom candy goes down, so
		// each slide in Update runs opposite to its shift.
		Shift (Mission, -1f, 0f);
		Shift (BonusLevel, -1f, 0f);
		Shift (TargetScore, 1f, 0f);
		Shift (TargetCombos, 1f, 0f);
		Shift (CandyTop, 0f, 1f);
		Shift (candyBottum, 0f, -1f);
		Shift (Character, -1f, 0f);
		Shift (MainMenu, 1f, 0f);
		Shift (Continue, 1f, 0f);
	}

	void Shift (GameObject go, float dx, float dy)
	{
		Vector3 pos = go.transform.position;
		go.transform.position = new Vector3 (pos.x + dx, pos.y + dy, pos.z);
	}

	/// <summary>
	/// Translate moves in local space by direction times speed times the frame time. At 60 fps
	/// (about 0.0167 s) and speed 2 that is roughly 0.033 units per frame, so a one-unit shift
	/// returns in about half a second and may overshoot by up to one step.
	/// </summary>
	void Slide (GameObject go, Vector3 direction)
	{
		go.transform.Translate (direction * Time.deltaTime * speed);
	}

	void ShowLevel ()
	{
		Levell.SetActive (true);
		Levell.GetComponent<UILabel> ().text = GameManeger.Get_Level ().ToString ();
	}

	void Update () {
		// BonusLevel stops at Mission's resting x, since its own position is never stored. After
		// arrival the else branch runs every frame and rewrites the level label. The activeSelf
		// test keeps the hidden panel of the other level type, which still slides, from showing
		// the level.
		if (BonusLevel.transform.position.x < Mission_pos.x)
			Slide (BonusLevel, Vector3.right);
		else if (BonusLevel.activeSelf)
			ShowLevel ();

		if (Mission.transform.position.x < Mission_pos.x)
			Slide (Mission, Vector3.right);
		else if (Mission.activeSelf)
			ShowLevel ();

		// TargetCombos has no stored position of its own and stops at TargetScore's resting x.
		if (TargetCombos.transform.position.x > TargetScore_pos.x) {
			Slide (TargetCombos, Vector3.left);
		} else if (TargetCombos.activeSelf) {
			Targetscor.SetActive (true);
			TargetCombos_Text.SetActive (true);
			// Only level type 2 rewrites the combo and score labels, with their prefixes kept as
			// they are.
			if (GameManeger.Get_Level_Type () == 2) {
				TargetCombos_Text.GetComponent<UILabel> ().text = "combox" + GameManeger.Target_Combos.ToString ();
				Targetscor.GetComponent<UILabel> ().text = "scorex" + GameManeger.TargetScore.ToString ();
			}
		}

		if (TargetScore.transform.position.x > TargetScore_pos.x) {
			Slide (TargetScore, Vector3.left);
		} else if (TargetScore.activeSelf) {
			Targetscor.SetActive (true);
			Targetscor.GetComponent<UILabel> ().text = GameManeger.TargetScore.ToString ();
		}

		if (CandyTop.transform.position.y > CandyTop_pos.y)
			Slide (CandyTop, Vector3.down);

		if (candyBottum.transform.position.y < candyBottum_pos.y)
			Slide (candyBottum, Vector3.up);

		if (Character.transform.position.x < Character_pos.x)
			Slide (Character, Vector3.right);

		// Only MainMenu's position is tested, so Continue moves in step with it and stops whenever
		// MainMenu stops.
		if (MainMenu.transform.position.x > MainMenu_pos.x) {
			Slide (MainMenu, Vector3.left);
			Slide (Continue, Vector3.left);
		}
	}
}
