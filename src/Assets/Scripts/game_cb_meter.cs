/*
 * While metor runs, the meter drains by Decrease each frame. Each time it empties,
 * Save.C.SetCrazy(-1) is called and the label shows the local count before the meter refills.
 * Starting from 2, the meter refills twice and the coroutine ends on the third emptying.
 */
using UnityEngine;
using System.Collections;

public class game_cb_meter : MonoBehaviour
{
	public static game_cb_meter C;
	UISprite sp;
	public UILabel la;
	public float Decrease = 0.01f;
	
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		sp = GetComponent<UISprite>();
	}
	
	public void OnCrazyTrue()
	{
		StartCoroutine("metor");
	}
	
	public void OnCrazyFalse()
	{
		StopCoroutine("metor");
	}
	
	IEnumerator metor()
	{
		int crazyLeft = Save.C.GetCrazy();
		for( ; ; ) {
			sp.fillAmount -= Decrease;
			if (sp.fillAmount <= 0) {
				Save.C.SetCrazy(-1);
				crazyLeft--;
				if (crazyLeft < 0) {
					yield break;
				} else {
					la.text = crazyLeft.ToString();
					sp.fillAmount = 1;
				}
			}
			yield return null;
		}
	}
}
