/*
 * Builds the web host: registers ElectricDbContext on SQLite with the Default connection string,
 * then adds and initializes the ElectricHttpApiModule application. It prepares the database schema
 * before serving static files and controllers.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Electric;
using Zalvotia.Ics.Electric.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<ElectricDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
var abpApplication = await builder.Services.AddApplicationAsync<ElectricHttpApiModule>();

var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);
using (var scope = app.Services.CreateScope())
{
    // Creates the tables from the model when the database has none yet; an existing schema is left
    // as it is and not migrated.
    scope.ServiceProvider.GetRequiredService<ElectricDbContext>().Database.EnsureCreated();
}

app.UseStaticFiles();
app.MapControllers();
app.Run();

public partial class Program;
