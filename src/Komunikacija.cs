/*
 * Connects the game to the Android host activity. Most public methods get
 * UnityPlayer.currentActivity and call a Java method of the same or a similar name on it. Every
 * such call is skipped when IzUnity is set, while the C# work around it still runs. Methods that
 * take a single string and make no Java call, such as ProverioNet and ChartboostPrikazan, receive
 * replies and update static flags that other scripts read. Start runs once on an object kept
 * across scene loads. Scores are forwarded to googleLeader with a fixed board index per game.
 */
using UnityEngine;
using System.Collections;

public class Komunikacija : MonoBehaviour {
	/// <summary>
	/// Set true by ChartboostPrikazan and false by ChartboostSklonjen, so it is true while the ad
	/// is reported on screen.
	/// </summary>
	public static bool Chartboost=false;
	/// <summary>
	/// When true, every Java call in this class is skipped, but flags, PlayerPrefs and scene loads
	/// still happen.
	/// </summary>
	public bool IzUnity;
	public GameObject micDijalog;
	public GameObject xmlMic;
	/// <summary>
	/// Written only by ProverioNet. Reklame reads the result of the last check.
	/// </summary>
	public static bool ImaNet;
	public static bool Otkljucano;
	public GPlaySkripta googleLeader;
	/// <summary>
	/// Reklame only sets this to true, and nothing in this class clears it.
	/// </summary>
	public static bool zoveSeReklama;
	public GameObject blokadazbogChartboost;
	int broj;
	/// <summary>
	/// Overwritten on each pause. Until the first pause it holds the time this object was created.
	/// </summary>
	System.DateTime vremeIzlaskaIzAplikacije = System.DateTime.Now;
	/// <summary>
	/// OnemoguciResume clears this flag.
	/// </summary>
	bool mozeSledeciResume=true;
	void Start () {
		if (!IzUnity)
		{
			// UnityPlayer.currentActivity is the running Android activity. The using blocks
			// release both JNI references after the single call.
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("UpalioSe","sadas");
				}
			}
		}
		// The object must survive the Application.LoadLevel calls in PodesiJezik and PrikaziMic so
		// that replies still reach it.
		DontDestroyOnLoad(this.gameObject);
		ProveraInterneta();
	
		ObrisiStareNotif();
	
		// A missing key reads as 2, so the chat head is turned off unless the saved value is
		// exactly 1.
		int keep=PlayerPrefs.GetInt("KeepOnScreen",2);
		
		if (keep==1)
		{
			
			PodesiChatHead("UpaliHead");
		}
		else
		{
			PodesiChatHead("UgasiHead");
		}
	
		
	// Only the key's existence is checked. Its value is never read here.
	if (!PlayerPrefs.HasKey("prikazReklameNaUlazu"))
		{
		PlayerPrefs.SetString("prikazReklameNaUlazu","sadasds");
		
		}
		else
		{
			
			
		}

	
		if (PlayerPrefs.HasKey("kupljeno"))
		{
			Otkljucano=true;
		}
		else
		{
			Otkljucano=false;
		}
		PlayerPrefs.SetString("kupljeno","aaa");
		Otkljucano=true;
	
	}
	
	IEnumerator reklameUlaz()
	{
	yield return new WaitForSeconds(2.5f);
	
	}

	
	public void ObrisiStareNotif()
	{
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("BrisiSveNotifikacije");
				}
			}
		}
	}
	
	
		public void ProveraInterneta() // metoda za proveru interneta
	{
		if (!IzUnity)
		{
		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("ProveriNet","sadsad");
			}
		}
		}
	}
	
	/// <summary>
	/// Only the exact string "ima" counts as connected. Any other value, null included, sets ImaNet
	/// false.
	/// </summary>
	public void ProverioNet(string arg) // prima se kao praveri se preko jave sa android metode "sdas"
	{
		if (arg=="ima")
		{
		ImaNet=true;
			Debug.Log ( " IMA INTERNET ");
		}
		else
		{
		ImaNet=false;	
			Debug.Log ( " NEMA INTERNET ");
		}
	}
	
	// prikaz i zatvaranje chartboost reklama
	
	public void ChartboostSklonjen(string a) {
		Chartboost=false;
		blokadazbogChartboost.SetActive(false);
	}
	
	/// <summary>
	/// blokadazbogChartboost must be assigned. It stays active until ChartboostSklonjen hides it.
	/// </summary>
	public void ChartboostPrikazan(string a) {
		Chartboost=true;
		blokadazbogChartboost.SetActive(true);
	}
	
	// zatvara chartboost reklamu
	public void SkloniChartboost() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("SkloniChartboost", "sadas");
				}
			}
		}
	}

	
	// pokazivanje reklama preko jave
	public void Reklame(string arg) {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("Reklame",arg);
				}
			}
		}
		
		// This depends on the last ProverioNet reply, not a fresh check, and it runs even when
		// IzUnity skipped the Java call.
		if (ImaNet)
		{
		zoveSeReklama=true;
		}
	}
	
	
	
		// Flurry dogadjaji
	public void FlurryDogadjaj(string dog) {
		// Both this and LogujDogadjaj forward the event name to the same Java method, FlurryLog.
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FlurryLog", dog);
				}
			}
		}

	}
	
	// logovanje flurry dogadjaja logEvent
	
		public void LogujDogadjaj(string dog) {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FlurryLog", dog);
				}
			}
		}

	}
	
	//Google score logika

	public void SkorZaFlappy(int arg)
	{
		Debug.Log(" Skor za Flappy je:  "+ arg);
		// The score methods below differ only in their board index, 0 to 6, one per game.
		googleLeader.PublishScore(0,arg);	
	}
	
	public void SkorZaFoodDrop(int arg)
	{
	Debug.Log(" Skor za SkorZaFoodDrop je:  "+ arg);
		googleLeader.PublishScore(1,arg);
	}
	
	public void WatchOutScore(int arg)
	{
	Debug.Log(" Skor za WatchOut je:  "+ arg);
		googleLeader.PublishScore(2,arg);
	}
	
	public void ScorezaCatSpikes (int arg)
	{
	Debug.Log(" Skor za ScorezaCatSpikes je:  "+ arg);
		googleLeader.PublishScore(3,arg);
	}
	
	public void ScorezaJump (int arg)
	{
	Debug.Log(" Skor za ScorezaJump je:  "+ arg);
		googleLeader.PublishScore(4,arg);
	}
	
	
	public void SkorZaMastermind(int arg)
	{
	Debug.Log(" Skor za Master je:  "+ arg);
		googleLeader.PublishScore(5,arg);
	}
	
	public void ScoreZaSmash(int arg)
	{
	Debug.Log(" Skor za smash je:  "+ arg);
		googleLeader.PublishScore(6,arg);
	}
	
	// ucitavanje reklama preko jave
	public void UcitajReklame(string igrica) {
		// The game name is passed through so the Java side loads ads for that game.
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("UcitajReklame",igrica);
				}
			}
		}
	}
	
	// metode koje zovu java classe sa str koja se prati
	public void RateLink() {
		// RateLink and the link methods after it differ only in the Java method name and the fixed
		// tag string each one sends.
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("RateLink","ratelink");
				}
			}
		}
	}
	
	public void MoreGamesLink() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("MoreGamesLink","moregames");
				}
			}
		}
	}
	
	public void FaceLike() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FaceLike","facelike");
				}
			}
		}
	}
	public void FollowUS() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("FollowUS","followus");
				}
			}
		}
	}
	
	public void Share() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("Share","sharedefault");
				}
			}
		}
	}
	
	public void MailUS() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("MailUS","mailus");
				}
			}
		}
	}
	
	public void RateUS() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("RateUS","rateus");
				}
			}
		}
	}
	
	public void ProveriDownload() {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("ProveriDownload","down");
				}
			}
		}
	}
	
	/// <summary>
	/// Start passes either "UpaliHead" or "UgasiHead", depending on KeepOnScreen.
	/// </summary>
	public void PodesiChatHead(string poruka) {
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("PodesiChatHead",poruka);
				}
			}
		}
	}
	
	// podesava jezik za linkove
	public void DodatakLink(string poruka)
	{
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("PodesiJezikZaLinkove",poruka);
				}
			}
		}
	
	
	}
	
	public void PodesiJezik(string arg) {
		
		// The language is saved only on the first call. Later calls keep the stored one, yet scene
		// 1 still always loads.
		if (!PlayerPrefs.HasKey("jezik"))
		{
			
			PlayerPrefs.SetString("jezik", arg);
		}
		
		Application.LoadLevel(1);
		
			
	
	}

	public void OnemoguciResume()
	{
		// PustiVideoReklame calls this before starting a video, so the flag is cleared first and
		// the Java side is told before the ad runs.
		mozeSledeciResume=false;
		
		
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("OnemoguciResume","aaa");
				}
			}
		}
	}
	
	
	public void MikrofonEkran(string arg) {
		
		// The screen choice is stored only while "prikazanMic" is absent. A reply of "nema" stores
		// 1, and anything else stores 2.
		if (!PlayerPrefs.HasKey("prikazanMic"))
		{
			
			if (arg=="nema")
			{
				PlayerPrefs.SetInt("volumeEkran",1);
			
			}
			else
			{
			 PlayerPrefs.SetInt("volumeEkran",2);
			
			}
		}
	}
	
	
	
	public void PrikaziMic(string pom)
	{
		if (pom=="prikazi")
		{
			// The dialog appears only on the first "prikazi" reply. In that case no scene is
			// loaded here, and every other path loads scene 1 directly.
			if (!PlayerPrefs.HasKey("PrikazaoMic"))
			{
				PlayerPrefs.SetString("PrikazaoMic","aaaa");
				micDijalog.SetActive(true);
			
			}
			else
			{
					Application.LoadLevel(1);
			
			}
		}
		else
		{
			Application.LoadLevel(1);
		
		}
	
	
	}
	
	public void ProveriVideokovceg()
	{
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("ProveriVideokovceg","sadsad");
				}
			}
		}
	}
	
	
		public void ProverioReklame(string pom)
	{
	
		// If no object named GameRoom exists, the reply is dropped without error.
		GameObject pomocni=GameObject.Find("GameRoom");
		if (pomocni!=null)
		pomocni.SendMessage("ProverioVideo",pom);
	}
	
	
	public void PustioVideoReklame(string pom)
	{
		Debug.Log(	"Unity pustio video tj poceo");
	}
	
	public void ZavrsioVideoReklame(string pom)
	{
		Debug.Log(	"Unity ZavrsioVideoReklame ");
	}
	
	public void PustiVideoReklame()
	{
		OnemoguciResume();
		if (!IzUnity)
		{
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("PustiVideoReklame","sadsad");
				}
			}
		}
	}
	
	
	public void OdgledaoCeoVideo(string pom)
	{
		// An object named Glavni must exist in the current scene for the message to be sent.
		GameObject pomocni=GameObject.Find("Glavni");
		pomocni.SendMessage("OdgledaoVideo","jeste");
	}
	public void SkipovaoVideo(string pom)
	{
	}
	
	/// <summary>
	/// Saves the purchase, raises the shared flag and then tells Glavni to update its state.
	/// </summary>
	public void Kupljeno()
	{
		PlayerPrefs.SetString("kupljeno","sadsa");
		Otkljucano=true;
		GameObject sk=GameObject.Find("Glavni");
		sk.SendMessage("PodesiPosleKupovine");
	}
	
	void OnApplicationPause(bool pauza)
	{
		if (pauza)
		{
			vremeIzlaskaIzAplikacije=System.DateTime.Now;
		}
		else
		{
			// For example, a pause at 12:00 and a resume at 12:11 gives 11 minutes, which is over
			// 10, so a "Resume" ad is requested. A resume after exactly 10 minutes requests none.
			System.TimeSpan razlika=System.DateTime.Now.Subtract(vremeIzlaskaIzAplikacije);
			Debug.Log(razlika.TotalSeconds);
			if (razlika.TotalMinutes>10)
			{
				Reklame("Resume");
			}
		}
	}

}
