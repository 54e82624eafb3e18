/// <summary>
/// EXP cards end in 8 and joker cards in 9; the thousands digit is the grade.
/// </summary>
public enum ITEM_NO
{
	EXP_100 = 5998,
	EXP_500 = 1998,
	EXP_1000 = 2998,
	EXP_5000 = 3998,
	EXP_10000 = 4998,
	JOKER_GRADE1 = 1999,
	JOKER_GRADE2 = 2999,
	JOKER_GRADE3 = 3999,
	JOKER_GRADE4 = 4999,
	JOKER_GRADE5 = 5999,
	JOKER_GRADE6 = 6999
}
