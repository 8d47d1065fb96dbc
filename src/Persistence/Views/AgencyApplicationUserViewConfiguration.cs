/*
 * Maps AgencyApplicationUserView to the agency_application_user materialized view and keeps its
 * SQL, which lists the agency roles of back-office tenant users unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.Views;

namespace solneVik.Permissions.Persistence.Views;

public class AgencyApplicationUserViewConfiguration : IEntityTypeConfiguration<AgencyApplicationUserView>
{
    /// <summary>
    /// No role is remapped, so is_inherited is always false and is_visible always true; this view
    /// alone has no DISTINCT.
    /// </summary>
    internal const string Definition =
        @"CREATE MATERIALIZED VIEW public.agency_application_user AS
    SELECT
	    au.id,
	    au.tenant_id,
	    au.email,
	    au.firstname,
	    au.lastname,
	    au.identity_user_id,
	    aur.id AS ""application_user_role_id"",
	    aur.client_id,
	    aur.operation_id,
	    aur.module,
	    aur.permission_role_type AS ""role_type"",
        false AS ""is_inherited"",
        true AS ""is_visible""
    FROM public.application_user au
    JOIN public.application_user_role aur ON au.id = aur.application_user_id
    JOIN sso.tenant t ON t.id = au.tenant_id
    WHERE t.type = 'back_office' AND aur.permission_role_type IN ('agency_administrator', 'agency_manager', 'agency_basic');";

    public virtual void Configure(EntityTypeBuilder<AgencyApplicationUserView> builder)
    {
        builder.ToView("agency_application_user", "public");
        // One row per role, so the role id is the key.
        builder.HasKey(x => x.ApplicationUserRoleId);
        // Module maps to its enum name text.
        builder.Property(x => x.Module).HasConversion<string>();
    }
}
