/*
 * Reveals a newly unlocked area on the stage-select screen. Awake shows the lock sprite if the
 * area is still locked and shows the button otherwise. When enabled with the button hidden, it
 * scrolls the panel to the area's page, plays the unlock animation once, then brings back the
 * button. The steps are chained through Invoke by method name, so renaming any of them breaks the
 * chain.
 */
using UnityEngine;

public class Unlock : MonoBehaviour
{
	public GameObject StageButton;
	public SsSprite Lock;
	public int AreaNo = 1;

	void Awake ()
	{
		// A true result keeps the lock visible and hides the button until the unlock sequence
		// runs.
		if (Save.C.SetStageHomeUnLock (AreaNo)) {
			StageButton.SetActive (false);

		} else {
			Lock.gameObject.SetActive (false);
		}
	}

	void OnEnable ()
	{
		if (StageButton.activeSelf) {
			return;
		}
		// Waiting 0.2s gives the panel time to be enabled before it is scrolled.
		Invoke ("StageSelectDelay", 0.2f);
	}

	void StageSelectDelay ()
	{
		if (Save.C.GetStageHomeUnLock (AreaNo)) {
			StageSelect.C.GetComponent<UIDraggablePanel> ().ResetPosition ();
			// Moves by the gap between the target and the current x. For example, AreaNo 3 targets
			// -1400, and from x = -200 this moves by -1200.
			StageSelect.C.GetComponent<UIDraggablePanel> ().MoveRelative (
				new Vector3 (-700 * (AreaNo - 1) - StageSelect.C.transform.localPosition.x, 0));
			StageSelect.C.Drag.onDragFinished ();

			Invoke ("UnLockAnime", 0.8f);
		}
	}

	void UnLockAnime ()
	{

		Lock.Animation = SsAssetDatabase.C.GetAnime ("unlock_anime_1_ssa");
		Lock.GetComponent<UserdataSS> ().OnPartGet ();

		// ButtonUp runs once the single playback ends.
		Lock.AnimationFinished = ButtonUp;
		Lock.AnimFrame = 0;
		Lock.PlayCount = 1; //再生回数
		Lock.Play ();



	}

	void ButtonUp (SsSprite sss)
	{
		
		StageButton.SetActive (true);
		Lock.gameObject.SetActive (false);

		SsSprite sp = StageButton.GetComponent<SsSprite> ();
		sp.Play ();
		// The collider stays off for one second, so the button can't be pressed while it animates.
		StageButton.GetComponent<BoxCollider> ().enabled = false;

		Invoke ("ButtonOn", 1);
	}

	void ButtonOn ()
	{
		Dialog.C.SetSNSSend ();
		StageButton.GetComponent<BoxCollider> ().enabled = true;
	}
}
