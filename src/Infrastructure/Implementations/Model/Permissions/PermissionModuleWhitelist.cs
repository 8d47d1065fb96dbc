/*
 * Maps a triple of a technical module, a whitelisted technical module and a permission type. It
 * declares no id or audit fields.
 */
using System.ComponentModel.DataAnnotations.Schema;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain;

namespace solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

[Table("permission_module_whitelist", Schema = "permissions")]
internal sealed class PermissionModuleWhitelist : Domain.Permissions.IPermissionModuleWhitelist
{
    /// <summary>
    /// The parameterless constructor leaves all three values at their enum defaults until they are
    /// assigned.
    /// </summary>
    public PermissionModuleWhitelist() { }

    public PermissionModuleWhitelist(TechnicalModuleType module, TechnicalModuleType whitelistedModule,
        PermissionType permissionType)
    {
        Module = module;
        WhitelistedModule = whitelistedModule;
        PermissionType = permissionType;
    }
    
    public TechnicalModuleType Module { get; set; }
    public TechnicalModuleType WhitelistedModule { get; set; }
    public PermissionType PermissionType { get; set; }
}
