/*
 * Maps OperationApplicationUserView to the operation_application_user materialized view and keeps
 * its SQL. Operation roles of back-office tenant users pass through. Client, account and agency
 * administrator and manager roles are folded in as inherited operation_administrator or
 * operation_manager rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.Views;

namespace solneVik.Permissions.Persistence.Views;

public class OperationApplicationUserViewConfiguration : IEntityTypeConfiguration<OperationApplicationUserView>
{
    /// <summary>
    /// All five remapped roles are marked inherited, yet only the agency and account ones are
    /// hidden. Example: client_administrator becomes operation_administrator with is_inherited true
    /// and is_visible true, while account_administrator becomes operation_administrator with
    /// is_visible false. operation_basic passes through as not inherited and visible, and
    /// client_basic and account_basic are not selected.
    /// </summary>
    internal const string Definition =
        @"CREATE MATERIALIZED VIEW public.operation_application_user as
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
		    WHEN aur.permission_role_type = 'agency_administrator' THEN 'operation_administrator'
		    WHEN aur.permission_role_type = 'account_administrator' THEN 'operation_administrator'
		    WHEN aur.permission_role_type = 'account_manager' THEN 'operation_manager'
		    WHEN aur.permission_role_type = 'client_administrator' THEN 'operation_administrator'
		    WHEN aur.permission_role_type = 'client_manager' THEN 'operation_manager'
		    ELSE aur.permission_role_type
	    END AS ""role_type"",
	    CASE
		    WHEN aur.permission_role_type = 'agency_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_administrator' THEN true
		    WHEN aur.permission_role_type = 'account_manager' THEN true
		    WHEN aur.permission_role_type = 'client_administrator' THEN true
		    WHEN aur.permission_role_type = 'client_manager' THEN true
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
    WHERE t.type = 'back_office' AND aur.permission_role_type IN ('operation_administrator', 'operation_manager', 'operation_basic', 'client_administrator', 'client_manager', 'account_administrator', 'account_manager', 'agency_administrator');";

    public virtual void Configure(EntityTypeBuilder<OperationApplicationUserView> builder)
    {
        // Rows reflect the source tables as of the view's last refresh.
        builder.ToView("operation_application_user", "public");
        // Keyed by role id, as one user can have several rows.
        builder.HasKey(x => x.ApplicationUserRoleId);
        // Module is stored as enum name text.
        builder.Property(x => x.Module).HasConversion<string>();
    }
}
