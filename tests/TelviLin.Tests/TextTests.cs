using Xunit;

namespace TelviLin.Tests
{
	[Collection("game")]
	public class TextTests
	{
		// Each id the callers use after the milestone titles gives the entry the caller means, in
		// every row: splash loading label, Play button, pack descriptions, Game Complete texts.
		[Fact]
		public void StringIdsAfterMilestoneTitlesGiveMeantEntries()
		{
			try
			{
				UIStringTable.UILanguage = UILanguage.English;
				Assert.Equal("Loading", UIStringTable.Get(UIStringID.RESID76));
				Assert.Equal("Play Puzzle", UIStringTable.Get(UIStringID.RESID73));
				Assert.StartsWith("Another 50 puzzle levels", UIStringTable.Get(UIStringID.RESID74));
				Assert.StartsWith("The original 50 puzzle levels", UIStringTable.Get(UIStringID.RESID75));
				Assert.StartsWith("You have managed", UIStringTable.Get(UIStringID.RESID67));
				Assert.Equal("You are truly awesome!", UIStringTable.Get(UIStringID.RESID68));
				Assert.StartsWith("Unbelievable!", UIStringTable.Get(UIStringID.RESID69));
				Assert.Equal("We salute you.", UIStringTable.Get(UIStringID.RESID71));
				Assert.StartsWith("If you've enjoyed this game", UIStringTable.Get(UIStringID.RESID72));

				UIStringTable.UILanguage = UILanguage.French;
				Assert.Equal("Chargement en cours", UIStringTable.Get(UIStringID.RESID76));
				Assert.Equal("Jouer au puzzle", UIStringTable.Get(UIStringID.RESID73));
				Assert.Equal("Nous vous saluons.", UIStringTable.Get(UIStringID.RESID71));
			}
			finally
			{
				UIStringTable.UILanguage = UILanguage.English;
			}
		}
	}
}
