/*
 * Saves World as the current area when the object is pressed.
 */
using UnityEngine;

public class WorldSet : MonoBehaviour
{
	public int World = 1;

	void OnPress (bool input)
	{
		if (input) {
			Save.C.SetAreaNo (World);
		}
	}
}
