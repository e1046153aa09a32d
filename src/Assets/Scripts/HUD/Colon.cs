/*
 * Keeps a label in step with Save's colon value while the object is enabled, and offers a wipe to
 * the Shop scene.
 */
using UnityEngine;

public class Colon : MonoBehaviour 
{
	public UILabel ColonLabel;

	// Use this for initialization
	void OnEnable () 
	{
		Save.C.ColonRefresh += OnHomeColonRefresh;
		// Shows the current value at once, because the event only fires on later changes.
		OnHomeColonRefresh( Save.C.GetColon() );
	}

	void OnDisable()
	{
		Save.C.ColonRefresh -= OnHomeColonRefresh;
	}

	void OnHomeColonRefresh( int input )
	{
		ColonLabel.text = input.ToString();
	}

	void OnShop()
	{
		CameraWipeout.C.OnClose(SceneSelection.Shop);
	}
}
