/*
 * Holds the columns shared by the five user-role views, where each row is one role of one user.
 */
using dalrimex.Agency.Core.Domain.Modules;

namespace solneVik.Permissions.Domain.Views;

public abstract class ApplicationUserView
{
    public Guid Id { get; set; }
    
    public string TenantId { get; set; } = string.Empty;
    
    public string Email { get; set; } = string.Empty;
    
    public string? Lastname { get; set; }
    
    public string? Firstname { get; set; }
    
    public Guid? IdentityUserId { get; set; }
   
    /// <summary>
    /// Row key in every view mapping; Id repeats when a user holds several roles.
    /// </summary>
    public Guid ApplicationUserRoleId { get; set; }
    
    public Guid? ClientId { get; set; }
    
    public Guid? OperationId { get; set; }
    
    public ModuleType? Module { get; set; }
    
    public PermissionRoleType RoleType { get; set; }

    public bool IsInherited { get; set; }
    
    public bool IsVisible { get; set; }
}
