/*
 * One user permission entry: a technical module type plus optional client, operation and module
 * values.
 */
using dalrimex.Agency.Core.Domain.Modules;
using System;

namespace solneVik.Permissions.Infrastructure;

public interface IApplicationUserPermission
{
    TechnicalModuleType TechnicalModuleType { get; set; }

    Guid? ClientId { get; set; }

    Guid? OperationId { get; set; }

    ModuleType? Module { get; set; }
}
