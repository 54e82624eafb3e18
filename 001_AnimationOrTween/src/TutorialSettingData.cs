/*
 * Static references to tutorial objects that can be shared without an instance, plus the names of
 * the seven tutorial tips.
 */
using UnityEngine;

public class TutorialSettingData 
{
    public static GameObject grandprixTutorialInspector;
    public static GameObject singleRaceTutorialInspector;
    public static GameObject upgradeCarTutorialInspector;
    public static GameObject inRaceTutorial;
    public static GameObject inRaceTutorial2;
    public static GameObject selectTrackTutorialInspector;
    public static GameObject licenseTutorialInspector;
    
    /// <summary>
    /// Fixed size of seven; entries are found by position, and the fifth tip has two parts.
    /// </summary>
    public static string[] tutorialName = new string[7]
	{
		"mini_moto_racingmenu_MiniTips01", 
		"mini_moto_racingmenu_MiniTips02",
		"mini_moto_racingmenu_MiniTips03",
		"mini_moto_racingmenu_MiniTips04",
        "mini_moto_racingmenu_MiniTips05_1",
        "mini_moto_racingmenu_MiniTips05_2",
        "mini_moto_racingmenu_MiniTips06"
	};
}
