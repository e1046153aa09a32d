/*
 * Mirrors Save's point value into a label while enabled, showing the current value on enable.
 */
using UnityEngine;

public class PP : MonoBehaviour 
{
	public UILabel PPLabel;
	
	void OnEnable () 
	{
		Save.C.PointRefresh += OnHomePointRefresh;
		OnHomePointRefresh( Save.C.GetPoint() );
	}
	
	void OnDisable()
	{
		Save.C.PointRefresh -= OnHomePointRefresh;
	}
	void OnHomePointRefresh( int input )
	{
		PPLabel.text = input.ToString();
	}
}
