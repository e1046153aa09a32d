/*
 * Holds the one BrakeButton in C; OnShow and OnHide replay its TweenPosition in opposite
 * directions, and OnBrakeFalse sends a release to both brake buttons.
 */
using UnityEngine;

public class BrakeButton : MonoBehaviour
{
	public static BrakeButton C;
	
	TweenPosition Tp;
	
	private void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		Tp = this.GetComponent<TweenPosition>();
	}
	
	// 見せかけのブレーキ表示
	public void OnShow()
	{
		Tp.Reset();
		Tp.Play(false);
	}
	
	// 見せかけのブレーキ表示
	public void OnHide()
	{
		Tp.Reset();
		Tp.Play(true);
	}
	
	// FAdeオブジェクトをクリック時呼び出し。ボタンを無効化する
	public void OnBrakeFalse()
	{
		BrakeCrazy.C.OnPress(false);
		BrakeNormal.C.OnPress(false);
	}
}
