/*
 * Maps AccountApplicationUserView to the account_application_user materialized view and keeps the
 * SQL that creates it. Rows are back-office tenant users with account roles, plus agency
 * administrators shown as inherited account administrators.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using solneVik.Permissions.Domain.Views;

namespace solneVik.Permissions.Persistence.Views;

public class AccountApplicationUserViewConfiguration : IEntityTypeConfiguration<AccountApplicationUserView>
{
    /// <summary>
    /// Example: an agency_administrator role yields role_type account_administrator, is_inherited
    /// true and is_visible false, while account_manager passes through with false and true.
    /// </summary>
    internal const string Definition =
        @"CREATE MATERIALIZED VIEW public.account_application_user as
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
		    WHEN aur.permission_role_type = 'agency_administrator' THEN 'account_administrator'
		    ELSE aur.permission_role_type
	    END AS ""role_type"",
	    CASE
		    WHEN aur.permission_role_type = 'agency_administrator' THEN true
		    ELSE false
	    END AS ""is_inherited"",
        CASE
	        WHEN aur.permission_role_type = 'agency_administrator' THEN false
	        ELSE true
        END AS ""is_visible""
    FROM public.application_user au
    JOIN public.application_user_role aur ON au.id = aur.application_user_id
    JOIN sso.tenant t ON t.id = au.tenant_id
    WHERE t.type = 'back_office' AND aur.permission_role_type IN ('account_administrator', 'account_manager', 'account_basic', 'agency_administrator');";

    public virtual void Configure(EntityTypeBuilder<AccountApplicationUserView> builder)
    {
        builder.ToView("account_application_user", "public");
        // Keyed by role id, since one user can have several rows.
        builder.HasKey(x => x.ApplicationUserRoleId);
        // Module is stored as its enum name text.
        builder.Property(x => x.Module).HasConversion<string>();
    }
}
