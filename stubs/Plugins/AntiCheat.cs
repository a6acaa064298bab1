// Stand-in for the anti-cheat plug-in's obscured types and prefs: the types hold their plain value
// (no memory obfuscation); ObscuredPrefs keeps its values in PlayerPrefs under keys of its own, so
// they stay apart from plain PlayerPrefs keys of the same name.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;
		ObscuredInt(int value) => this.value = value;
		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.value;
		public static ObscuredInt operator ++(ObscuredInt value) => value.value + 1;
		public override string ToString() => value.ToString();
	}

	public struct ObscuredBool
	{
		readonly bool value;
		ObscuredBool(bool value) => this.value = value;
		public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
		public static implicit operator bool(ObscuredBool value) => value.value;
		public override string ToString() => value.ToString();
	}

	public class ObscuredString
	{
		readonly string value;
		ObscuredString(string value) => this.value = value;
		public static implicit operator ObscuredString(string value) => value == null ? null : new ObscuredString(value);
		public static implicit operator string(ObscuredString value) => value?.value;
		public override string ToString() => value;
	}

	public static class ObscuredPrefs
	{
		const string Prefix = "ObscuredPrefs:";
		public static bool HasKey(string key) => PlayerPrefs.HasKey(Prefix + key);
		public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(Prefix + key, defaultValue);
		public static void SetInt(string key, int value) => PlayerPrefs.SetInt(Prefix + key, value);
		public static string GetString(string key, string defaultValue) => PlayerPrefs.GetString(Prefix + key, defaultValue);
		public static void SetString(string key, string value) => PlayerPrefs.SetString(Prefix + key, value);
	}
}
