/*
 * Draws a debug IMGUI overlay in which a top-left button shows or hides a menu by swapping the
 * delegate that OnGUI invokes on each call. While the menu is shown it offers a HOME button, a
 * slider choosing the next enemy slot from 0 to 8, and a Win toggle that is copied to
 * PanelSpriteStudio on every GUI pass.
 */
using UnityEngine;

public class DebugEnemySelect : MonoBehaviour
{
  public static DebugEnemySelect C;
	public int EnemyNo;
	public bool Win;
	public string yaruki = "";
	public GUISkin GU;
	public int DebugExcel;

	// 項目名 ==================================================
	public string[] No = new string[]{"Random","No.1","No.2","No.3","No.4","No.5","No.6","No.7","Boss"};
	/// <summary>
	/// Holds the menu body that is drawn on each GUI pass, and stays empty while the menu is
	/// hidden.
	/// </summary>
	System.Action ac = delegate() {
	};
	
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(0,0,80,40), ""))
		{
			GUItoggle ();
		}
		ac();
	}

	bool menuShown;
	
	void GUItoggle()
	{
		if(menuShown)
		{
			ac = delegate() {
			};
			menuShown = !menuShown;
			return;
		}

		menuShown = !menuShown;
		ac = delegate() {
			if(GUI.Button(new Rect(0,130,80,40),"HOME",GU.button))
			{
				CameraWipeout.C.OnClose(SceneSelection.StageSelect);
			}
			
			string enemyName;
			
			switch(EnemyNo)
			{
				case 0:
					enemyName = "Random";
					break;
				case 8:
					enemyName = "Boss";
					break;
				default:
					// Slots 1 to 7 are numbered across areas at eight per area, so slot 3 in area
					// 2 shows No.3+(2-1)*8, which is No.11.
					int i = EnemyNo+(Save.C.GetAreaNo()-1)*8;
					enemyName = "No."+i;
					break;
			}
			
			GUI.Box(new Rect(350,0,450,50),"NextEnemy:"+enemyName,GU.box);

			EnemyNo = (int)GUI.HorizontalSlider(new Rect(350,30,450,40),EnemyNo,0,8,GU.horizontalSlider,GU.horizontalSliderThumb);
			
			Win = GUI.Toggle(new Rect(0,300,100,50),Win,"  Win",GU.toggle);
			
			PanelSpriteStudio.C.DebugWin = Win;
		};
	}
}
