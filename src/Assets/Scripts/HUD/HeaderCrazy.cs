using UnityEngine;

public class HeaderCrazy : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Each Crazy point fills 0.2 of the gauge, so 5 fills it.
		GetComponent<UISprite>().fillAmount = Save.C.GetCrazy() * 0.2f;
	}
}
