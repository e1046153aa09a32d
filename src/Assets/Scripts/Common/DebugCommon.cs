/*
 * Throws a plain Exception when the given flag is true, so callers pass the failure condition
 * itself, not the condition expected to hold.
 */
using System;

public static class DebugCommon
{
	public static void Assert(bool failed)
	{
		if (failed)
		{
			throw new Exception();
		}
	}

	public static void Assert(bool failed, string message)
	{
		if (failed)
		{
			throw new Exception(message);
		}
	}

	/// <summary>
	/// The message delegate runs only when failed is true.
	/// </summary>
	public static void Assert(bool failed, Func<string> getMessage)
	{
		if (failed)
		{
			throw new Exception(getMessage());
		}
	}
}
