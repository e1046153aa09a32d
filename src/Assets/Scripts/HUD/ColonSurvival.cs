/*
 * Survival HUD that shows the colon count from Save and a localized count of opponents left. Awake
 * registers the single static instance and, for non-Japanese play, swaps in English text and
 * widens the label. Start fills both labels once, and OnEnemyLeftRefresh can be called later to
 * update the count.
 */
using UnityEngine;
using System;



public class ColonSurvival : MonoBehaviour 
{
	public static ColonSurvival C;

	public UILabel ColonLabel;
	public UILabel EnemyLeft;
	string[] startend = new string[]{"あと","匹"};
	/// <summary>
	/// Starts as a no-op so listeners are optional; it gets the same count as the label.
	/// </summary>
	public System.Action<int> refresh = (x) => {};

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		if(State.C.japanese) return;
		startend[0] = string.Empty;
		startend[1] = " opponents left";
		EnemyLeft.transform.ScaleX(15);
	}
	
	void OnEnable () 
	{
		Save.C.ColonRefresh += OnColonRaceRefresh;
	}

	void OnDisable()
	{
		Save.C.ColonRefresh -= OnColonRaceRefresh;
	}

	void Start()
	{
		// For example, with LeftSurvivalEnemy at 3 the label shows 30.
		OnEnemyLeftRefresh( 33 - State.C.LeftSurvivalEnemy );
		OnColonRaceRefresh( Save.C.GetColon() );
	}

	void OnColonRaceRefresh( int input )
	{
		ColonLabel.text = input.ToString();
	}

	//残り対戦相手表示
	public void OnEnemyLeftRefresh(int input)
	{
		refresh(input);
		// The count goes between the prefix and suffix, giving "30 opponents left" in English.
		EnemyLeft.text = string.Concat(startend[0],input,startend[1]);
	}
}
