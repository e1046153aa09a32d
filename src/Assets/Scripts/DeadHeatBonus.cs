/*
 * Times how long another collider stays inside this object's trigger, resetting Timer on entry and
 * exit. The collider is turned on when the enemy's brake releases together with the player's, and
 * off when only the player's has released.
 */
using UnityEngine;

public class DeadHeatBonus : MonoBehaviour
{
	public static DeadHeatBonus C;
	private float Timer;
	private BoxCollider Box;
	
	private void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		Box = gameObject.GetComponent<BoxCollider>();
	}

	// Playerと同時にBreakが解けた時
	public void OnEnemyBreak()
	{
		Box.enabled = true;
	}

	// PlayerがBreakが解けて、自身はまだの時
	public void OnEnemyStop()
	{
		Box.enabled = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		Timer = 0;
	}

	// リードしている場合、スプライトをオーバーさせるための演出 タイマー
	private void OnTriggerStay(Collider other)
	{
		Debug.Log("TriggerStay" + other.name);
		Timer += Time.deltaTime;
	}
	
	// 抜かれた
	private void OnTriggerExit(Collider other)
	{
	    Timer = 0;
	}
}
