/*
 * Shows a one-shot splash animation on demand: OnsibukiTrue reveals it from frame 0, and the
 * finish callback hides it again.
 */
using UnityEngine;

// プレイヤー落下時の水しぶき
public class Sibuki : MonoBehaviour
{
	public static Sibuki C;
	public SsSprite sibuki;

	void Awake()
	{
		DebugCommon.Assert(C!=null,"static設定2つめ"+this.gameObject.name);
		C = this;
		sibuki.PlayCount = 1;
		sibuki.AnimationFinished = (sss)=>{
			sibuki.gameObject.SetActive(false);
		};
		sibuki.gameObject.SetActive(false);
	}

	public void OnsibukiTrue()
	{
		sibuki.gameObject.SetActive(true);
		sibuki.AnimFrame = 0;
		sibuki.Play();
	}
}
