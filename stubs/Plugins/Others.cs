// Stand-ins for the smaller plug-ins: 2D Toolkit's scroll area and UI item, the bloom effect's
// base class, the gift button binding, the video recorder (not rebuilt: it keeps its state and
// logs), the billing service (always answers unpaid unless a test says otherwise) and the video
// ads service (logs and counts).
using System;
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
}

public class tk2dUIItem : MonoBehaviour
{
}

public class PostEffectsBase : MonoBehaviour
{
}

public static class GiftizBinding
{
	public enum GiftizButtonState { Invisible, Naked, Badge, Warning }

	public static GiftizButtonState giftizButtonState = GiftizButtonState.Invisible;

	public static void buttonClicked() => Debug.Log("Giftiz: button clicked");
}

public static class Everyplay
{
	static bool recording;

	public static void StartRecording()
	{
		recording = true;
		Debug.Log("Everyplay: recording");
	}

	public static void StopRecording()
	{
		recording = false;
		Debug.Log("Everyplay: recording stopped");
	}

	public static bool IsRecording() => recording;
	public static void PlayLastRecording() => Debug.Log("Everyplay: playing the last recording");
	public static void Show() => Debug.Log("Everyplay: shown");
}

/// <summary>The store's billing: every purchase answers unpaid; only a test's own call sets Paid.</summary>
public static class Billing
{
	internal static bool Paid;

	public static void Purchase(string productId, Action<bool> callback)
	{
		Debug.Log("Billing: " + productId + (Paid ? " paid" : " not paid"));
		callback(Paid);
	}
}

public static class VideoAds
{
	public static int Shown { get; private set; }

	public static void Show()
	{
		Shown++;
		Debug.Log("VideoAds: ad shown");
	}
}
