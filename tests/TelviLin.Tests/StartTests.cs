using System.IO;
using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class StartTests
	{
		[Fact]
		public void BootShowsSplashThenTitle()
		{
			string output = GameRun.Run("10 shot\n330 shot\n331 quit\n");
			string splash = GameRun.Shot(output, 10);
			Assert.Contains("scene SplashScreenScene", splash);
			Assert.Contains("Label Label_2 \"Loading...\"", splash);
			Assert.Contains("Button StartButton \"Start\"", GameRun.Shot(output, 330));
		}
	}
}
