using System;
using UnityEngine;

/// <summary>
/// Store and mail links built from the player settings.
/// </summary>
public static class AGameUtils
{
	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL("market://search?q=pub:" + Uri.EscapeDataString(Application.companyName));
	}

	public static void SendFeedbackMail()
	{
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(Application.productName));
	}
}
