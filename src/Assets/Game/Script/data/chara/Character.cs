/*
 * Holds one character's name, brake, speed, luck, bomb colour and stop points.
 */
using UnityEngine;
using System.Collections.Generic;

public class Character
{
	public string name;
	public int brake;
	public int speed;
	public int luck;
	public int BomColor;
	/// <summary>
	/// The constructor replaces this with the caller's list instead of copying it.
	/// </summary>
	public List<int> StopPoint = new List<int> ();

	public Character ()
	{
	}

	public Character (string name, int brake, int speed, int luck, 
                string tojo1, string tojo2, int tojo2_frame, string runSE, string brakeSE, string win1, string win2, string loseSE, int BomColor, List<int> SP)
	{
		this.name = name;
		this.brake = brake;
		this.speed = speed;
		this.luck = luck;
		this.BomColor = BomColor;
		StopPoint = SP;
	}
}
