namespace solneVik.Permissions.Domain.PermissionRoles
{
    /// <summary>
    /// Adds loaded parent and child roles to a hierarchy link, both get-only.
    /// </summary>
    public interface IPermissionRoleHierarchyWithNavigation : IPermissionRoleHierarchy, key4.Core.Interfaces.Entity.IAuditable
    {
        IPermissionRoleWithNavigation Parent { get; }

        IPermissionRoleWithNavigation Child { get; }
    }
}
