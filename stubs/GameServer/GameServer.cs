// Stand-in for the game's PHP server (a game's server is not rebuilt): POST /{folder}/Insert.php and
// /{folder}/Get.php with the form fields that AppPHP sends; records kept in memory per tabla and id.
// Listens on the address given as its argument (default http://127.0.0.1:5080).
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServer
{
	public static void Main(string[] args) => Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080").WaitForShutdown();

	public static WebApplication Start(string url)
	{
		var builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		var app = builder.Build();
		app.Urls.Add(url);
		var records = new Dictionary<(string, string), string[]>();
		IResult Handle(IFormCollection form)
		{
			var key = ((string)form["tabla"], (string)form["id"]);
			lock (records)
				switch ((string)form["function"])
				{
					case "RegistrarUsuario":
						if (records.ContainsKey(key))
							return Results.Text("usuario ya registrado");
						string ceros = new string('0', 50);
						records[key] = new[] { "0", "0", ceros, ceros, "0" };
						return Results.Text("usuario registrado exitosamente");
					case "UpdateUsuario":
						records[key] = new string[] { form["score"], form["dinero"], form["personajes"], form["items"], form["comprado"] };
						return Results.Text("Update exitoso");
					case "GetUsuario":
						return records.TryGetValue(key, out var record) ? Results.Text(string.Join("|", record)) : Results.NotFound();
					default:
						return Results.BadRequest();
				}
		}
		app.MapPost("/{folder}/Insert.php", async (HttpRequest request) => Handle(await request.ReadFormAsync()));
		app.MapPost("/{folder}/Get.php", async (HttpRequest request) => Handle(await request.ReadFormAsync()));
		app.Start();
		return app;
	}
}
