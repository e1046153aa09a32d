// Stand-in for the phone's clock: a global DateTime that shadows System.DateTime for the game, with Now = Engine.Now.
using System;

public struct DateTime
{
	readonly System.DateTime value;
	DateTime(System.DateTime value) { this.value = value; }
	/// <summary>
	/// This clock stands still between Engine.Step calls and moves only by the stepped seconds plus
	/// ClockOffset, while System.DateTime.Now follows the real clock.
	/// </summary>
	public static DateTime Now => UnityEngine.Engine.Now;
	public static DateTime Parse(string s) => System.DateTime.Parse(s);
	public DateTime Date => value.Date;
	public DateTime AddSeconds(double s) => value.AddSeconds(s);
	public override string ToString() => value.ToString();
	public override bool Equals(object o) => o is DateTime d && d.value == value;
	public override int GetHashCode() => value.GetHashCode();
	public static implicit operator DateTime(System.DateTime d) => new DateTime(d);
	public static implicit operator System.DateTime(DateTime d) => d.value;
	public static TimeSpan operator -(DateTime a, DateTime b) => a.value - b.value;
	public static bool operator <(DateTime a, DateTime b) => a.value < b.value;
	public static bool operator >(DateTime a, DateTime b) => a.value > b.value;
	public static bool operator <=(DateTime a, DateTime b) => a.value <= b.value;
	public static bool operator >=(DateTime a, DateTime b) => a.value >= b.value;
	public static bool operator ==(DateTime a, DateTime b) => a.value == b.value;
	public static bool operator !=(DateTime a, DateTime b) => a.value != b.value;
}
