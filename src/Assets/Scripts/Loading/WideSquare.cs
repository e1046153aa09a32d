using UnityEngine;

public class WideSquare : MonoBehaviour {

	public WideLR LR;
	// Use this for initialization
	void Start () 
	{
		// X is LR_Width times the integer value of LR, so a value of 2 gives twice the width.
		transform.LocalPositionX(State.C.LR_Width * (int)LR);
	}

}
