/*
 * Extension methods on Transform that overwrite or offset only some parts of the local position,
 * local scale or local Z rotation, and keep the other parts as they are read from the transform.
 */
using UnityEngine;

// Transformの一部だけ書き換える
public static class TransformExtension
{
	/// <summary>
	/// x is always written, and a null y or z keeps its current value, so LocalPosition(5) on
	/// (1,2,3) gives (5,2,3).
	/// </summary>
	public static void LocalPosition(this Transform t, float x, float? y = null, float? z = null)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(x, y ?? p.y, z ?? p.z);
	}

	public static void LocalPositionX(this Transform t, float x)
	{
		t.LocalPosition(x);
	}

	public static void LocalPositionY(this Transform t, float y)
	{
		t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
	}

	public static void LocalPositionZ(this Transform t, float z)
	{
		t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, z);
	}

	/// <summary>
	/// z defaults to 0, so the X and Y helpers below each shift only their own axis.
	/// </summary>
	public static void AddLocalPosition(this Transform t, float x, float y, float z = 0f)
	{
		t.localPosition += new Vector3(x, y, z);
	}

	public static void AddLocalPositionX(this Transform t, float x)
	{
		t.AddLocalPosition(x, 0f);
	}

	public static void AddLocalPositionY(this Transform t, float y)
	{
		t.AddLocalPosition(0f, y);
	}

	public static void ScaleSet(this Transform t, float x, float y, float? z = null)
	{
		t.localScale = new Vector3(x, y, z ?? t.localScale.z);
	}

	public static void ScaleX(this Transform t, float x)
	{
		t.ScaleSet(x, t.localScale.y);
	}

	public static void ScaleY(this Transform t, float y)
	{
		t.ScaleSet(t.localScale.x, y);
	}

	public static void LocalRotationZ(this Transform t, float z)
	{
		Vector3 e = t.localEulerAngles;
		t.localEulerAngles = new Vector3(e.x, e.y, z);
	}
}
