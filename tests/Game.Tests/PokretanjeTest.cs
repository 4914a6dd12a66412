using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PokretanjeTest : Pomoc
	{
		// a first launch reaches the house in English, in the tutorial, whose kitchen button opens the kitchen
		[Fact]
		public void BootReachesTheHouse()
		{
			Pokreni();
			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
			Assert.Equal(1, PlayerPrefs.GetInt("rate"));
			Assert.Equal("Hi! I'm your new kitty. Take care of me!", Nadji("Pozdrav").GetComponent<TextMesh>().text);
			Komande("tap DugmeKuhinja");
			Assert.True(Nadji("Kuhinja").activeInHierarchy);
			Assert.Equal("Drag the food to my mouth!", Nadji("Tutorijal1Tekst").GetComponent<TextMesh>().text);
			BezGresaka();
		}

		// the microphone notice's OK leads to the house even when the device lists no microphone by then
		[Fact]
		public void MicrophoneNoticeOkReachesTheHouseWithoutAMicrophone()
		{
			Pokreni();
			Pokreni(mikrofonObavestenje: true, mikrofon: "mic.wav");
			Assert.Equal(0, Application.loadedLevel);
			Microphone.Uredjaji.Clear();
			Komande("tap OKDugme", "wait 0.5");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}
	}
}
