using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using CodeStage.AntiCheat.ObscuredTypes;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Xunit;

/// <summary>Signed in, with the server stand-in on loopback reached through http_proxy.</summary>
public class ServerTests : SceneTest
{
	/// <summary>
	/// Static, so one server serves the whole class. Port 0 takes a free port.
	/// </summary>
	static readonly WebApplication Server = GameServer.Start("http://127.0.0.1:0");
	/// <summary>
	/// A fresh id for each test keeps records apart on the shared server.
	/// </summary>
	readonly string player = Guid.NewGuid().ToString("N");

	/// <summary>
	/// Runs after SceneTest's constructor has cleared both variables.
	/// </summary>
	public ServerTests()
	{
		Environment.SetEnvironmentVariable("http_proxy", Server.Urls.First());
		Environment.SetEnvironmentVariable("SOCIAL_USER", player);
	}

	string Post(string file, params (string, string)[] fields)
	{
		var form = fields.Append(("id", player)).Append(("tabla", "usuarios_android"))
			.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2));
		using var client = new HttpClient();
		return client.PostAsync(Server.Urls.First() + "/PHP/" + file, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
	}

	/// <summary>
	/// The record starts score|coins|characters, as the asserts read it.
	/// </summary>
	string Record => Post("Get.php", ("function", "GetUsuario"));

	[Fact]
	public void Job2_SignedInKeepsHigherOfServerAndLocalAndSendsLocalBack()
	{
		Post("Insert.php", ("function", "RegistrarUsuario"));
		// Server score 9 beats local 5, and local coins 100 beat 50. Ownership is the union: the
		// server's slot 2 and local slot 0 give 1, 0, 1, and the merged data is written back to
		// both sides.
		Post("Insert.php", ("function", "UpdateUsuario"), ("score", "9"), ("dinero", "50"),
			("personajes", "001" + new string('0', 47)), ("items", new string('0', 50)), ("comprado", "0"));
		Save("Score", 5);
		Save("Dinero", 100);
		Start();
		Run("wait 0.1");
		Assert.Equal(9, (int)Scene.Data.Score);
		Assert.Equal(100, (int)Scene.Data.Dinero);
		Assert.Equal(new[] { 1, 0, 1 }, Scene.Data.Personajes.Take(3).Select(p => (int)p));
		Assert.Equal(9, ObscuredPrefs.GetInt("Score", 0));
		Assert.StartsWith("9|100|101000", Record);
		Assert.StartsWith("A connection was successfully", Text("Server Text"));
		Assert.Contains("Social: score 9 to exampleleaderboard\n", Log);
		Run("wait 1.5");
		Assert.True(Shown("Menu Inicio"));
	}

	[Fact]
	public void Job4_SaveWritesPrefsAndServer()
	{
		StartMenu();
		Run("click Play", "land 2", "fall");
		Assert.Equal(2, ObscuredPrefs.GetInt("Score", 0));
		Assert.Equal(2, ObscuredPrefs.GetInt("Dinero", 0));
		Assert.StartsWith("2|2|1000", Record);
	}

	[Fact]
	public void Job3_ServerOutOfReachUsesLocalData()
	{
		// Nothing listens on port 1, so the POST fails.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:1");
		StartsOnLocalData();
	}

	[Fact]
	public void Job3_OtherReplyOrShortRecordUsesLocalData()
	{
		var builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		using var other = builder.Build();
		other.Urls.Add("http://127.0.0.1:0");
		// Answers every POST with text that isn't a record.
		other.MapPost("/{folder}/{file}", () => "Service Unavailable");
		other.Start();
		Environment.SetEnvironmentVariable("http_proxy", other.Urls.First());
		StartsOnLocalData();
		Environment.SetEnvironmentVariable("http_proxy", Server.Urls.First());
		Post("Insert.php", ("function", "RegistrarUsuario"));
		// A record whose personajes and items fields are too short also falls back.
		Post("Insert.php", ("function", "UpdateUsuario"), ("score", "9"), ("dinero", "50"),
			("personajes", "1"), ("items", ""), ("comprado", "0"));
		StartsOnLocalData();
	}

	void StartsOnLocalData()
	{
		Save("Dinero", 12);
		Start();
		Run("wait 0.1");
		Assert.Contains("problem\n connecting", Text("Server Text"));
		Assert.Equal(12, (int)Scene.Data.Dinero);
		Run("wait 1.5");
		Assert.True(Shown("Menu Inicio"));
	}
}
