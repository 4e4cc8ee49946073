// Stand-in for NGUI's UILabel: a widget that only holds its text; the host prints it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
