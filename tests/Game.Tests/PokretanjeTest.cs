using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PokretanjeTest : Pomoc
	{
		[Fact]
		public void BootReachesTheHouse()
		{
			Pokreni();
			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
			Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		}
	}
}
