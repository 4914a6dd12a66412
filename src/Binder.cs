/*
 * Static wrappers over native functions linked into the iOS player. Each public method passes its
 * string straight to the matching underscore-prefixed import, but only when Application.platform
 * is IPhonePlayer. On any other platform, including the editor, the call does nothing. No wrapper
 * returns a value, so any result has to come back by other means.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class Binder : MonoBehaviour {
	
	/// <summary>
	/// __Internal binds to functions compiled into the app itself rather than to a separate
	/// library. Each name here must therefore match a function in the iOS build's native code.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _OpenLeaderboard(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PustiReklame(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _Kupovina(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _RestorePurchase(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _Flurry(string appSignature);	
	[DllImport ("__Internal")]
	private static extern void _PostScore1(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PostScore2(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PostScore3(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PostScore4(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PostScore5(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _PostScore6(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _Razno(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _MiniIgre(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _ProveriNet(string appSignature);
	[DllImport ("__Internal")]
	private static extern void _MikrofonPermisija(string appSignature);
	
	
	
	
	/// <summary>
	/// Every wrapper follows this pattern. The platform check keeps an extern from being invoked
	/// where no such native function exists, which would throw at call time.
	/// </summary>
	public static void MikrofonPermisija(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_MikrofonPermisija(appSignature);
		}
	}
	
	
	public static void ProveriNet(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ProveriNet(appSignature);
		}
	}
	
	public static void MiniIgre(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_MiniIgre(appSignature);
		}
	}
	
	public static void Razno(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Razno(appSignature);
		}
	}
	
	public static void Kupovina(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Kupovina(appSignature);
		}
	}
	
	public static void PustiReklame(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PustiReklame(appSignature);
		}
	}
	
	public static void RestorePurchase(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_RestorePurchase(appSignature);
		}
	}
	public static void Flurry(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_Flurry(appSignature);
		}
	}
	/// <summary>
	/// PostScore1 to PostScore6 are separate entry points. The number in the method name, not an
	/// argument, selects which native function runs.
	/// </summary>
	public static void PostScore1(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore1(appSignature);
		}
	}
	
	public static void PostScore2(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore2(appSignature);
		}
	}
	
	public static void PostScore3(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore3(appSignature);
		}
	}
	
	public static void PostScore4(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore4(appSignature);
		}
	}
	
	public static void PostScore5(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore5(appSignature);
		}
	}
	
	public static void PostScore6(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_PostScore6(appSignature);
		}
	}
	
	
	

    /// <summary>
    /// Same guard as the others; appSignature is forwarded unchanged.
    /// </summary>
    public static void OpenLeaderboard(string appSignature)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OpenLeaderboard(appSignature);
        }
    }
	
	
	
}
