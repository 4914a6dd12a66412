/*
 * Applies the saved Zid and Pod patterns to two materials at startup. Awake copies the tiling
 * tables from Soba1Dress into arrays of 20 and 11 entries, reads the saved indices (default 0),
 * then loads each texture and sets its scale.
 */
using UnityEngine;

public class DressUpPocetak : MonoBehaviour 
	{

	public DressSoba1 Soba1Dress;

	int[] TilingXZid;
	int[] TilingYZid;
	public Material ZidMat;

	int izabranZid;

	int[] TilingXPod;
	int[] TilingYPod;
	public Material PodMat;
	int izabranPod;

	void Awake () 
		{
		TilingXZid = new int[20];
		TilingYZid = new int[20];
		TilingXPod = new int[11];
		TilingYPod = new int[11];

		// The copy fails with an index error if Soba1Dress holds more than 20 Zid or 11 Pod tiling
		// values.
		for(int i = 0; i < Soba1Dress.TilingXZid.Length; i++)
			{
			TilingXZid[i] = Soba1Dress.TilingXZid[i];
			}
				
		for(int i = 0; i < Soba1Dress.TilingYZid.Length; i++)
			{
			TilingYZid[i] = Soba1Dress.TilingYZid[i];
			}

		for(int i = 0; i < Soba1Dress.TilingXPod.Length; i++)
			{
			TilingXPod[i] = Soba1Dress.TilingXPod[i];
			}

		for(int i = 0; i < Soba1Dress.TilingYPod.Length; i++)
			{
			TilingYPod[i] = Soba1Dress.TilingYPod[i];
			}

		izabranZid = PlayerPrefs.GetInt("SelektovanZid",0);
		izabranPod = PlayerPrefs.GetInt("SelektovanPod",0);

		PrebaciSlikuZid(izabranZid);
		PrebaciSlikuPod(izabranPod);
		}
	
	void PrebaciSlikuZid(int broj)
		{
		ZidMat.mainTexture = (Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid" + broj.ToString()) as Texture2D);
			
		// Uses the tiling values unscaled, so a saved index must be below 20 here and below 11 for
		// Pod.
		ZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingYZid[broj]);
		Resources.UnloadUnusedAssets();
		}

	void PrebaciSlikuPod(int broj)
		{
		PodMat.mainTexture = (Resources.Load("SobeDressUp/PodoviPaterni/Patern" + broj.ToString()) as Texture2D);
		
		PodMat.mainTextureScale = new Vector2(TilingXPod[broj],TilingYPod[broj]);
		Resources.UnloadUnusedAssets();
		}
	

	}
