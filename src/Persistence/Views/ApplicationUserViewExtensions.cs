/*
 * Applies all five user-role view configurations to a ModelBuilder in one call, giving each view
 * entity its view name, key and Module conversion.
 */
using Microsoft.EntityFrameworkCore;

namespace solneVik.Permissions.Persistence.Views;

public static class ApplicationUserViewExtensions
{
    public static void ConfigureApplicationUserViews(this ModelBuilder modelBuilder)
    {
        // Order is free; each configuration sets only its own entity type.
        modelBuilder.ApplyConfiguration(new AgencyApplicationUserViewConfiguration());
        modelBuilder.ApplyConfiguration(new AccountApplicationUserViewConfiguration());
        modelBuilder.ApplyConfiguration(new ClientApplicationUserViewConfiguration());
        modelBuilder.ApplyConfiguration(new OperationApplicationUserViewConfiguration());
        modelBuilder.ApplyConfiguration(new ModuleApplicationUserViewConfiguration());
    }
}
