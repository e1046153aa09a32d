using System;

public static class DebugCommon
{
	public static void Assert(bool condition)
	{
		if (condition)
		{
			throw new Exception();
		}
	}

	public static void Assert(bool condition, string message)
	{
		if (condition)
		{
			throw new Exception(message);
		}
	}

	public static void Assert(bool condition, Func<string> getMessage)
	{
		if (condition)
		{
			throw new Exception(getMessage());
		}
	}
}
