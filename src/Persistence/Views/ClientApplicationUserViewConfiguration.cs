/*
 * Maps ClientApplicationUserView to the client_application_user materialized view and keeps its
 * SQL. Rows are the client roles of back-office tenant users. Account administrators, account
 * managers and agency administrators are also folded into client roles as inherited, hidden rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.Views;

namespace solneVik.Permissions.Persistence.Views;

public class ClientApplicationUserViewConfiguration : IEntityTypeConfiguration<ClientApplicationUserView>
{
    /// <summary>
    /// Example: account_manager becomes client_manager with is_inherited true and is_visible false,
    /// and agency_administrator and account_administrator both become client_administrator the same
    /// way. client_basic passes through as not inherited and visible. account_basic is not
    /// selected, so it never appears.
    /// </summary>
    internal const string Definition =
        @"CREATE MATERIALIZED VIEW public.client_application_user AS
    SELECT DISTINCT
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
	    CASE
		    WHEN aur.permission_role_type = 'agency_administrator' THEN 'client_administrator'
		    WHEN aur.permission_role_type = 'account_administrator' THEN 'client_administrator'
		    WHEN aur.permission_role_type = 'account_manager' THEN 'client_manager'
		    ELSE aur.permission_role_type
	    END AS ""role_type"",
	    CASE
		    WHEN aur.permission_role_type = 'agency_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_manager' THEN true
		    ELSE false
	    END AS ""is_inherited"",
	    CASE
	        WHEN aur.permission_role_type = 'agency_administrator' THEN false
	        WHEN aur.permission_role_type = 'account_administrator' THEN false
	        WHEN aur.permission_role_type = 'account_manager' THEN false
	        ELSE true
        END AS ""is_visible""
    FROM public.application_user au
    JOIN public.application_user_role aur ON au.id = aur.application_user_id
    JOIN sso.tenant t ON t.id = au.tenant_id
    WHERE t.type = 'back_office' AND aur.permission_role_type IN ('client_administrator', 'client_manager', 'client_basic', 'account_administrator', 'account_manager', 'agency_administrator');";

    public virtual void Configure(EntityTypeBuilder<ClientApplicationUserView> builder)
    {
        builder.ToView("client_application_user", "public");
        // Role id is the key because a user can appear once per role.
        builder.HasKey(x => x.ApplicationUserRoleId);
        // Module is stored as enum name text.
        builder.Property(x => x.Module).HasConversion<string>();
    }
}
