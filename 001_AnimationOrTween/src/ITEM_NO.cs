/// <summary>
/// EXP cards end in 8 and joker cards in 9; the thousands digit is the grade. The EXP cards'
/// numbers are those the garage's card lists and break results show as raw numbers (5998 100 EXP,
/// 1998 500, 2998 1,000, 3998 5,000, 4998 10,000).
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
