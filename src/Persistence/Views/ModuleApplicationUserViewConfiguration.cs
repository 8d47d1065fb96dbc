/*
 * Maps ModuleApplicationUserView to the module_application_user materialized view and keeps its
 * SQL. Module roles of back-office tenant users pass through. Administrator and manager roles from
 * the agency, account, client and operation levels are folded in as inherited module_administrator
 * or module_manager rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.Views;

namespace solneVik.Permissions.Persistence.Views;

public class ModuleApplicationUserViewConfiguration : IEntityTypeConfiguration<ModuleApplicationUserView>
{
    /// <summary>
    /// Every remapped role gets is_inherited true, but only the agency and account ones are hidden.
    /// Example: client_manager becomes module_manager with is_inherited true and is_visible true,
    /// while account_manager becomes module_manager with is_visible false. Basic roles above module
    /// level are not selected, and module_read_only passes through.
    /// </summary>
    internal const string Definition =
        @"CREATE MATERIALIZED VIEW public.module_application_user AS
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
		    WHEN aur.permission_role_type = 'agency_administrator' THEN 'module_administrator'
		    WHEN aur.permission_role_type = 'account_administrator' THEN 'module_administrator'
		    WHEN aur.permission_role_type = 'account_manager' THEN 'module_manager'
		    WHEN aur.permission_role_type = 'client_administrator' THEN 'module_administrator'
		    WHEN aur.permission_role_type = 'client_manager' THEN 'module_manager'
		    WHEN aur.permission_role_type = 'operation_administrator' THEN 'module_administrator'
		    WHEN aur.permission_role_type = 'operation_manager' THEN 'module_manager'
		    ELSE aur.permission_role_type
	    END AS ""role_type"",
	    CASE
		    WHEN aur.permission_role_type = 'agency_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_manager' THEN true
		    WHEN aur.permission_role_type = 'client_administrator' THEN true
		    WHEN aur.permission_role_type = 'client_manager' THEN true
		    WHEN aur.permission_role_type = 'operation_administrator' THEN true
		    WHEN aur.permission_role_type = 'operation_manager' THEN true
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
    WHERE t.type = 'back_office' AND aur.permission_role_type IN ('module_administrator', 'module_manager', 'module_basic', 'module_read_only', 'operation_administrator', 'operation_manager', 'client_administrator', 'client_manager', 'account_administrator', 'account_manager', 'agency_administrator');";

    public virtual void Configure(EntityTypeBuilder<ModuleApplicationUserView> builder)
    {
        // Queries read the materialized view, so rows reflect the source tables as of its last
        // refresh.
        builder.ToView("module_application_user", "public");
        // Keyed by role id; one user can have many rows.
        builder.HasKey(x => x.ApplicationUserRoleId);
        // Module is stored as enum name text.
        builder.Property(x => x.Module).HasConversion<string>();
    }
}
