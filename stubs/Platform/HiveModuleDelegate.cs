// Stand-in for HiveModuleDelegate, the game's wrapper over the Hive platform SDK (sign-in, push,
// promotions, store). Signs a local guest in; the store side is a billing stand-in that answers unpaid.
using System;
using System.Reflection;
using UnityEngine;

public static class HiveModuleDelegate
{
	// Guest ids from the settings HIVE_VID, HIVE_UID, HIVE_DID (environment) or set here before sign-in.
	public static string vid = Setting("HIVE_VID", "100001");
	public static string uid = Setting("HIVE_UID", "guest100001");
	public static string did = Setting("HIVE_DID", "local-device-1");

	public static bool isLoginComplete;
	// The local guest is a cached credential: silent login works until Logout.
	public static bool isAbleAutoLogin = true;
	public static bool isAuthorized = true;
	public static C2SModule.PushDesc pushDesc = new C2SModule.PushDesc { usePush = true };

	// Last paid purchase, for the tracking call after the server grants it.
	public static string strPurchaseName;
	public static double dbPurchasePrice;
	// Payload of a paid purchase not yet finished with InAppFinish.
	public static string PendingPurchase;
	// Test-only: when set, the store charges and hands (productId, payload) on as the receipt.
	// Null (the default): every purchase fails unpaid and nothing is granted.
	public static Action<string, string> PaidPurchase;

	static MonoBehaviour m_Listener, m_InitListener;

	static string Setting(string name, string def) { return Environment.GetEnvironmentVariable(name) ?? def; }

	public static void SetHiveMessageMono(MonoBehaviour listener) { m_Listener = listener; }

	// Calls listener.OnHiveMessageRecv(api) on the main thread next frame, if the listener still lives.
	internal static void Answer(C2SModule.Api api)
	{
		MonoBehaviour l = m_Listener;
		EngineHost.Post(() => {
			if (l == null) return;
			l.GetType().GetMethod("OnHiveMessageRecv").Invoke(l, BindingFlags.DoNotWrapExceptions, null, new object[] { api }, null);
		});
	}

	public static void Initialize()
	{
		m_InitListener = m_Listener;
		Answer(C2SModule.Api.Initialize);
	}

	// Logins started by the scene that initialised the SDK (the logo scene) answer AutoLogin.
	static void SignIn(C2SModule.Api api)
	{
		isLoginComplete = isAbleAutoLogin = isAuthorized = true;
		Debug.Log("Hive: guest " + vid + " signed in");
		Answer(ReferenceEquals(m_Listener, m_InitListener) ? C2SModule.Api.AutoLogin : api);
	}

	public static void AutoLogin() { SignIn(C2SModule.Api.AutoLogin); }
	public static void HiveLogin() { SignIn(C2SModule.Api.Login); }
	public static void GuestLogin() { SignIn(C2SModule.Api.Login); }

	public static bool Logout()
	{
		if (!isLoginComplete) return false;
		isLoginComplete = isAbleAutoLogin = false;
		Answer(C2SModule.Api.Login);
		return true;
	}

	public static string getVersion()
	{
		Version v = Assembly.GetEntryAssembly()?.GetName().Version;
		return v == null ? "0.0.0" : v.ToString(3);
	}

	public static string getLanguage() { return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant(); }

	public static string GetDeviceModel() { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }

	public static void PromotionShow(string type, bool flag)
	{
		Debug.Log("Hive: promotion " + type + " shown and closed");
		Answer(C2SModule.Api.PromotionShow);
	}

	public static void SnsShow(string page) { Debug.Log("Hive: SNS page " + page); }

	// Sends pushDesc; the platform keeps it and answers PushDesc.
	public static void PushDescription()
	{
		Debug.Log("Hive: push " + (pushDesc.usePush ? "on" : "off"));
		Answer(C2SModule.Api.PushDesc);
	}

	public static void Log(C2SModule.Error error) { Debug.LogError("Hive error: " + error); }

	public static void Purchase(string productId, string payload)
	{
		if (PaidPurchase == null)
		{
			Debug.Log("Hive store: purchase " + productId + " failed, unpaid");
			return;
		}
		strPurchaseName = productId;
		PendingPurchase = payload;
		PaidPurchase(productId, payload);
	}

	// Hands an unfinished paid purchase on again.
	public static void Restore()
	{
		if (PendingPurchase != null && PaidPurchase != null) PaidPurchase(strPurchaseName, PendingPurchase);
		else Debug.Log("Hive store: nothing to restore");
	}

	public static void InAppFinish()
	{
		Debug.Log("Hive store: finished " + (PendingPurchase ?? "no pending purchase"));
		PendingPurchase = null;
	}
}
