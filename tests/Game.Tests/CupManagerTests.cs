using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;
using Xunit;

public class CupManagerTests
{
	// The cup tables as gc_ls_game_cup_ans brings them: class 2 holds cup 7 (cost 500 of type 2,
	// car grade limit 3), class 3 holds cup 9, which costs nothing.
	static CupManager CupManagerWithTables()
	{
		Host.Reset();
		game_cup_info cup7 = new game_cup_info();
		cup7.SetPropTable((short)EGAME_CUP.COST, 500);
		cup7.SetPropTable((short)512, 2);
		cup7.SetPropTable((short)EGAME_CUP.LIMIT_GRADE, 3);
		game_cup_class_info class2 = new game_cup_class_info();
		class2.SetCupTable(7, cup7);
		game_cup_class_info class3 = new game_cup_class_info();
		class3.SetCupTable(9, new game_cup_info());
		game_cup_class_table_info classTable = new game_cup_class_table_info();
		classTable.SetClassTable(2, class2);
		classTable.SetClassTable(3, class3);

		CupManager cupManager = new GameObject("CupManager").AddComponent<CupManager>();
		// RequestGameCup stores the answer's table here.
		typeof(CupManager).GetField("m_CupClassInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cupManager, classTable);
		return cupManager;
	}

	[Fact]
	public void CostCostTypeAndLimitGradeComeFromTheCupOfTheClass()
	{
		CupManager cupManager = CupManagerWithTables();
		Dictionary<short, int> cost;

		Assert.Equal(500, cupManager.GetClassCost(7, 2));
		Assert.Equal(2, cupManager.GetClassCostType(7, 2));
		Assert.Equal(3, cupManager.GetLimitCarGrade(7, 2));
		Assert.True(cupManager.GetClassCostWithOutType(7, 2, out cost));
		Assert.Equal(500, cost[2]);
		Assert.False(cupManager.GetClassCostWithOutType(9, 3, out cost));
		Assert.Equal(0, cupManager.GetLimitCarGrade(7, 3));
		Assert.Equal(3, cupManager.CupClassInfo.GetClassTable()[2].GetPropTable((short)EGAME_CUP.LIMIT_GRADE));
		Assert.Equal((object)2u, cupManager.GetCupCost(7).second.GetPropTable((short)512));
		Assert.Null(cupManager.GetCupCost(9).second.GetPropTable((short)353));
		Assert.Null(cupManager.GetCupCost(8));
	}

	[Fact]
	public void StartingACupRaceUsesOneChanceOfItsClassUntilNoneIsLeft()
	{
		CupManager cupManager = CupManagerWithTables();
		cupManager.UpdateRemainChance(2, 1);

		cupManager.UpdateChallengeChance(2, 7);
		Assert.Equal(0, cupManager.RemainChance[2]);
		Assert.Equal(7, cupManager.SelectCupNo);

		cupManager.UpdateChallengeChance(2, 7);
		Assert.Equal(0, cupManager.RemainChance[2]);
	}
}
