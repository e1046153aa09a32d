/*
 * Label showing Save's used-money value, updated only when OnRefresh is called on the static
 * instance C.
 */
using UnityEngine;

public class UseMoney : MonoBehaviour 
{
	public static UseMoney C;

	UILabel label;
	
	// Use this for initialization
	void Awake () 
	{
		C = this;
		label = GetComponent<UILabel>();
	}

	public void OnRefresh()
	{
		label.text = Save.C.GetUseMoney().ToString();
	}
}
