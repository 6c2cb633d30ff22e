// Stand-in for the game's scoreboard web service: answers the leaderboard's getScoreBoard post with the
// rows of scores.tsv (game type, player, score) for the asked sbType, best score first, ten a page.
// Start it with the port to listen on at 127.0.0.1: dotnet run --project stubs/scoreboard -- 5050
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

string[][] rows = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "scores.tsv")).Select (l => l.Split ('\t')).ToArray ();
WebApplication app = WebApplication.Create ();
app.MapPost ("/webservice1.asmx/getScoreBoard", async (HttpRequest request) => {
	IFormCollection form = await request.ReadFormAsync ();
	int page = int.Parse (form ["page"]);
	return Results.Json (new {
		_message = rows.Where (r => r [0] == form ["sbType"]).OrderByDescending (r => int.Parse (r [2]))
			.Skip (page * 10).Take (10).Select (r => new { playerName = r [1], score = int.Parse (r [2]) })
	});
});
app.Run ("http://127.0.0.1:" + args [0]);
