/*
 * Draws debug buttons that reset save data, set the debug star flag to 1, 2 or 3, and request
 * coins or colons through DebugSystem.
 */
using UnityEngine;

public class DebugMyPoo : MonoBehaviour
{
	public GUISkin skin;
	
	float item1;
	float item2;
	float item3;
	float item4;

	void Start()
	{
		// Integer division splits the screen into sixths, so a 601-pixel screen gives 100, and the
		// rows start at y=100, 200, 300 and 400, each 100 pixels tall.
		item1 = Screen.height/6;
		item2 = item1+item1;
		item3 = item2+item1;
		item4 = item3+item1;
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0,item1,240,item1),"Data initialize",skin.button))
		{
			Save.C.SetDelete();
		}
		if(GUI.Button(new Rect(0,item2,120,item1),"AllClear\n★",skin.button))
		{
			Save.C.SetDebugPooFlag(1);
		}
		
		if(GUI.Button(new Rect(120,item2,120,item1),"★★",skin.button))
		{
			Save.C.SetDebugPooFlag(2);
		}
		
		if(GUI.Button(new Rect(240,item2,120,item1),"★★★",skin.button))
		{
			Save.C.SetDebugPooFlag(3);
		}
		
		if(GUI.Button(new Rect(0,item3,240,item1),"1000Coins get",skin.button))
		{
			DebugSystem.C.OnAddPoint();
		}
		
		if(GUI.Button(new Rect(0,item4,240,item1),"5colon get",skin.button))
		{
			DebugSystem.C.OnAddColon();
		}
	}
	
	void LifeRecoverTime()
	{
		double time = UnityTimer.C.LifeRecoveryInterval;
		UnityTimer.C.LifeRecoveryInterval = (int)GUI.HorizontalSlider(new Rect(250,80,450,150),(float)time,1,300,skin.horizontalSlider,skin.horizontalSliderThumb);
		GUI.Box(new Rect(0,80,250,30),"次回 "+time+" 秒で1回復",skin.box);
	}
}
