/*
 * Gives Administrator, Manager and Basic tiers for each of five scopes: agency, account, client,
 * operation and module.
 */
namespace solneVik.Permissions;

public enum PermissionRoleType
{
    AgencyAdministrator,
    AgencyManager,
    AgencyBasic,
    AccountAdministrator,
    AccountManager,
    AccountBasic,
    ClientAdministrator,
    ClientManager,
    ClientBasic,
    OperationAdministrator,
    OperationManager,
    OperationBasic,
    ModuleAdministrator,
    ModuleManager,
    ModuleBasic
}
