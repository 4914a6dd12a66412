using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class KucaTest : Pomoc
	{
		// once the tutorial is over, a later launch keeps the save and opens with the main buttons
		[Fact]
		public void LaterLaunchShowsTheMainButtons()
		{
			Pokreni();
			Komande("tap DugmmeSkip");
			Pokreni();
			Assert.Equal(2, PlayerPrefs.GetInt("rate"));
			foreach (string d in new[] { "DugmeSobaIgra", "DugmeKuhinja", "DugmeSpavacaSoba", "DugmeSettings", "MoreGamesDugme" }) Nadji(d);
			Assert.Null(GameObject.Find("DugmmeSkip"));
			BezGresaka();
		}
	}
}
