/*
 * Sets the Facebook picture number and, in area 1, shows the AREA1_CLEAR prize 0.1 seconds later
 * through Delay.
 */
using UnityEngine;

public class Movie : MonoBehaviour
{
	public static Movie C;

	//初期化
	void Awake () 
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}
		
	//ムービー開始
	public void OnMovieStart()
	{
		FacebookGUIAndroid.C.SetFaceBookPictuerNo();

		if(Save.C.GetAreaNo() == 1)
		{
			Invoke ("Delay" , 0.1f);
		}
	}

	void Delay()
	{
		Prize.C.SetPrizeCounter(PrizeFlg.AREA1_CLEAR , 1);
		Prize.C.Show(PrizeFlg.AREA1_CLEAR);
	}
}
