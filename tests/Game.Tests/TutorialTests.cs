using UnityEngine;
using Xunit;

public class TutorialTests
{
	const string Comment = "label UI Root/Camera/Main(Clone)/labelTutorial: ";

	[Fact]
	public void ANewPlayerAtTheFirstStepGetsTheMainMenuIntroAndTheTuningTutorialStaysDoneOnceDone()
	{
		var log = Host.Reset();
		Player.NewPlayerTutorial = 3;
		try
		{
			using (GameServer server = Host.Server())
			{
				UIMain main = Host.StartToMainMenu("racer");
				Player player = server.Players[AuthConnector.playerID];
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

				int answered = 0;
				GarageDataManager.instance.RequestTutorialTuning(false, result => answered = result);
				Assert.True(PlayerLoop.RunUntil(() => answered == 1, 5));
				Assert.Equal(2, DataManager.instance.tutorialEx);
				answered = 0;
				GarageDataManager.instance.RequestTutorialTuning(true, result => answered = result);
				Assert.True(PlayerLoop.RunUntil(() => answered == 1, 5));
				Assert.Equal(2, DataManager.instance.tutorialEx);
				Assert.Equal(2, player.TutorialEx);
				Assert.Empty(PlayerLoop.Exceptions);
			}
		}
		finally
		{
			Player.NewPlayerTutorial = 0;
		}
	}
}
