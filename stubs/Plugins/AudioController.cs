// Stand-in for the audio plug-in's AudioController: a component of the scene whose static calls
// keep what was played and the global volume, and log each play (the audio device is not rebuilt).
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	static AudioController instance;
	readonly HashSet<string> playing = new HashSet<string>();
	float volume = 1;

	void Awake() => instance = this;

	public static void Play(string audioID)
	{
		instance.playing.Add(audioID);
		Debug.Log("Audio: " + audioID + " at volume " + instance.volume);
	}

	public static bool IsPlaying(string audioID) => instance.playing.Contains(audioID);
	public static void SetGlobalVolume(float volume) => instance.volume = volume;
	public static float GetGlobalVolume() => instance.volume;
}
