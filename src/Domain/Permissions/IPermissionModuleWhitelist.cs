/*
 * Pairs a module with another whitelisted module for one permission type.
 */
using dalrimex.Agency.Core.Domain.Modules;

namespace solneVik.Permissions.Domain.Permissions;

public interface IPermissionModuleWhitelist
{
    TechnicalModuleType Module { get; set; }

    TechnicalModuleType WhitelistedModule { get; set; }

    PermissionType PermissionType { get; set; }
}
