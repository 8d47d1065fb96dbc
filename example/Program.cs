// A minimal host of the library: the sign-in stand-in authenticates, and three endpoints under module paths each
// require the policy of one PermissionType.
using Microsoft.EntityFrameworkCore;
using solneVik.Permissions;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Infrastructure;
using solneVik.Permissions.TestsHelpers;
using solneVik.SSO.StandIn;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignInStandIn();
builder.Services.AddAuthorizationServices(builder.Configuration.GetConnectionString("Permissions")!);
builder.Services.AddPermissionsCache(builder.Configuration);

var app = builder.Build();

// A new database gets the schema of the registered context, the seed roles and the module whitelist.
await using (var scope = app.Services.CreateAsyncScope())
{
    var db = (DbContext)scope.ServiceProvider.GetRequiredService<IAuthorizationReadDbContext>();
    if (await db.Database.EnsureCreatedAsync())
    {
        db.AddRange(StaticDataHelpers.GetRoles());
        db.AddRange(StaticDataHelpers.GetPermissionModulesWhitelist());
        await db.SaveChangesAsync();
    }
}

app.UseAuthentication();
app.UseAuthorization();

app.MapGet("/agency/clients/{clientId}", (Guid clientId) => $"Allowed to read client {clientId}.")
    .RequireAuthorization(nameof(PermissionType.Agency_Client_Read));
app.MapGet("/registration/operations/{operationId}/participants",
        (Guid operationId) => $"Allowed to read the participants of operation {operationId}.")
    .RequireAuthorization(nameof(PermissionType.Registration_Participant_ReadAll));
app.MapGet("/registration/operations/{operationId}/participants/{participantId}",
        (Guid operationId, Guid participantId) => $"Allowed to read participant {participantId} of operation {operationId}.")
    .RequireAuthorization(nameof(PermissionType.Registration_Participant_Read));

app.Run();

public partial class Program;
