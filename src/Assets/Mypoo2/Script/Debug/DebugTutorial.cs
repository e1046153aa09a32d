/*
 * Shows a SKIP button that calls Save.SetVirginPlay and Save.GetVirginMyPoo, resets Time.timeScale
 * to 1, and wipes to stage select.
 */
using UnityEngine;

public class DebugTutorial : MonoBehaviour 
{
	public GUISkin gu;
	
	void OnGUI () 
	{
		if(GUI.Button(new Rect(0,200,80,40),"SKIP",gu.button))
		{
			Save.C.SetVirginPlay();
			Save.C.GetVirginMyPoo();
			Time.timeScale = 1;
			CameraWipeout.C.OnClose(SceneSelection.StageSelect);
		}
	}
}
