/// <summary>
/// Assert and Log accept their arguments but do nothing with them.
/// </summary>
public static class D
{
	public enum Category
	{
		Network,
		AI,
		Logic,
		Render,
	}

	public static void Assert(bool cond, string message) {
	}

	public static void Log(Category cat, string message) {
	}
}
