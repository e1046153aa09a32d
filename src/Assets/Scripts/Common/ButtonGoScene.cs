/*
 * Button that turns off its own collider when clicked and starts a camera wipe to the scene chosen
 * in go.
 */
using UnityEngine;

public class ButtonGoScene : MonoBehaviour 
{
	public SceneSelection go;

	void OnClick()
	{
		// Turning the collider off stops further clicks while the wipe runs; OnEnable turns it
		// back on.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		CameraWipeout.C.OnClose(go);
	}

	void OnEnable()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
