// Stand-in for the game's leaderboard server (its two PHP pages): a small web program that keeps the
// scores in memory. It listens on http://127.0.0.1:8090 unless told another address (--urls).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

public static class Servidor {

	public static void Main(string[] args){
		Crear(args).Run();
	}

	public static WebApplication Crear(string[] args){
		WebApplicationBuilder builder=WebApplication.CreateBuilder(args);
		if(builder.Configuration["urls"]==null){
			builder.WebHost.UseUrls("http://127.0.0.1:8090");
		}
		WebApplication app=builder.Build();
		List<KeyValuePair<string, int>> puntajes=new List<KeyValuePair<string, int>>();

		app.MapPost("/HL/HigherLowerInsertarLeaderBoard.php", async (HttpRequest request) => {
			IFormCollection form=await request.ReadFormAsync();
			lock(puntajes){
				puntajes.Add(new KeyValuePair<string, int>(form["nickusuario"], int.Parse(form["puntaje"])));
			}
			return "";
		});
		app.MapPost("/HL/HigherLowerCargarLeaderBoard.php", () => {
			StringBuilder texto=new StringBuilder();
			lock(puntajes){
				foreach(KeyValuePair<string, int> fila in puntajes.OrderByDescending(p => p.Value).Take(10)){
					texto.Append(fila.Key+"*"+fila.Value+"Ç");
				}
			}
			return texto.ToString();
		});
		return app;
	}
}
