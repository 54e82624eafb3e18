/*
 * Runs a new player whose tutorial step is 3 through the main menu's intro and checks the five
 * comment texts it shows, in order.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	const string Comment = "label UI Root/Camera/Main(Clone)/labelTutorial: ";

	[Fact]
	public void ANewPlayerAtTheFirstStepGetsTheMainMenuIntro()
	{
		var log = Host.Reset();
		// New players on the server start at this tutorial step, and the finally block sets it
		// back to 0 so later tests get players with no tutorial.
		Player.NewPlayerTutorial = 3;
		try
		{
			using (GameServer server = Host.Server())
			{
				UIMain main = Host.StartToMainMenu("racer");
				Assert.Equal(3, DataManager.instance.tutorial);

				main.ShowFirstTutorial();
				PlayerLoop.Run(0.5f);
				foreach (System.Action next in new System.Action[] { main.SkipTutorialComment, main.SkipTutorialComment, main.SkipTutorialComment, main.BrightOpenBG, main.SkipTutorialComment, main.SkipTutorialComment })
				{
					next();
					PlayerLoop.Run(1f);
				}
				Assert.Equal(new[] { "TUTODIAL_101", "TUTODIAL_102", "TUTODIAL_104", "TUTODIAL_105", "TUTODIAL_106" },
					log.FindAll(l => l.StartsWith(Comment) && l.Length > Comment.Length).ConvertAll(l => l.Substring(Comment.Length)));

				Assert.Empty(PlayerLoop.Exceptions);
			}
		}
		finally
		{
			Player.NewPlayerTutorial = 0;
		}
	}
}
