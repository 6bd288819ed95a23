using Xunit;

namespace GardeRa.Tests
{
	public class JobTests
	{
		[Fact]
		public void Start()
		{
			var gs = Play.Start();

			Assert.Equal(GameFrameworkSample.StepType.Opening, gs.Step);
			Assert.Equal("sound/Top.mp3", gs.Bgm());
			Assert.Contains("resources/SimpleShooting.png", gs.Shown());
			Assert.Contains("resources/PressStart.png", gs.Shown());
			Assert.NotNull(gs.Root.Search("collisionCheck3"));
			Assert.Equal(20, gs.Under("starManager").Length);
		}

		[Fact]
		public void TitleToMenu()
		{
			var gs = Play.Start();
			gs.Press("Enter");

			Assert.Equal(GameFrameworkSample.StepType.Menu, gs.Step);
			Assert.Contains("resources/Menu.png", gs.Shown());
			Assert.Contains("resources/Finger.png", gs.Shown());
			Assert.Equal(Sce.PlayStation.Core.Audio.SoundStatus.Playing, gs.soundPlayerButton.Status);
		}
	}
}
