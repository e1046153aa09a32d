/*
 * Frames-per-second counter that writes the number of frames seen in each one-second window to a
 * label.
 */
using UnityEngine;

public class fpstest : MonoBehaviour {
	
	private int frameCount = 0;
	private float nextTime = 0.0f;
	public UILabel fps;
	public static fpstest C;

	void Awake()
	{
		C = this;
	}
	
	void Start()
	{
		nextTime = Time.time + 1;
	}
	
	void Update()
	{
		frameCount++;
		if (Time.time >= nextTime) {
			fps.text = "fps:" + frameCount;
			frameCount = 0;
			// Moving nextTime forward by one second, not to now plus one, keeps the windows on a
			// steady one-second grid; 60 frames in a window shows "fps:60".
			nextTime++;
		}
	}
}
