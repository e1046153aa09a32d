using UnityEngine;

public class TimeLabel : MonoBehaviour 
{
	UILabel Label;

	// Use this for initialization
	void Awake () 
	{
		Label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	float second;
	void Update () 
	{
		second += Time.deltaTime;
		// Refreshes at most every 0.2 s; resetting to zero drops any leftover time.
		if(second >= 0.2f)
		{
			second = 0;
			Label.text = UnityTimer.C.TimeCount;
		}
	}
}
