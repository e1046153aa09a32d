/*
 * Singleton debug hook that passes fixed amounts to Save, 1000 to SetPoint and 5 to SetColon.
 */
using UnityEngine;

public class DebugSystem : MonoBehaviour
{
  public static DebugSystem C;
  
  void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	public void OnAddPoint()
	{
		Save.C.SetPoint(1000);
	}
	
	public void OnAddColon()
	{
		Save.C.SetColon(5);
	}
}
