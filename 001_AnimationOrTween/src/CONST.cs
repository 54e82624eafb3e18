/// <summary>
/// Static nesting of enums: card types CAR (0) and EXP (1), and two UI counts, each 8.
/// </summary>
public static class CONST
{
	public static class CARD
	{
		public enum TYPE
		{
			CAR = 0,
			EXP = 1
		}
	}

	public static class UI
	{
		public enum DUMMY_CAR_CARD_MAX
		{
			COUNT = 8
		}

		public enum TUNING_MAX_CARD
		{
			COUNT = 8
		}
	}
}
