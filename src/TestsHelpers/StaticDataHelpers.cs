/*
 * Builds fixed permission fixtures for tests. GetRoles creates fifteen roles, each with a role
 * type, a space and a list of permission types. It then declares parent links between those roles
 * as PermissionRoleHierarchy values and attaches each link to its parent's Children before
 * returning the roles. GetPermissionModulesWhitelist separately returns a flat list of entries,
 * each pairing two module types with one permission type. The two methods share no state and keep
 * no fields. Each call builds new objects from literals, so a test can change what it receives
 * without affecting later calls or other tests.
 */
using System.Collections.Generic;
using dalrimex.Agency.Core.Domain.Modules;
using solneVik.Permissions.Domain;
using solneVik.Permissions.Domain.PermissionRoles;
using solneVik.Permissions.Domain.Permissions;
using solneVik.Permissions.Infrastructure.Implementations.Model.Permissions;

namespace solneVik.Permissions.TestsHelpers;

/// <summary>
/// Static holder with no fields, so nothing carries over between calls. Results never depend on
/// call order, and running tests in parallel cannot make one call see another call's changes. Every
/// role, permission, link and list entry is created inside the method that returns it. Editing a
/// literal here changes the fixture for every test that calls the method. Adding a permission to a
/// role therefore can shift assertions that count or compare permissions elsewhere, even though the
/// change is local to this file.
/// </summary>
public static class StaticDataHelpers
{
    /// <summary>
    /// Runs in three fixed steps. It declares all fifteen roles as locals, then builds the link
    /// list from those locals, then attaches the links and returns the roles. The order matters
    /// because the link constructors take the role instances, so every role must exist before the
    /// hierarchy list is built. The attach loop must run before the return, or callers would get
    /// roles whose Children never received these links. Every Permission here is built with true as
    /// its second argument. The method returns concrete PermissionRole objects typed as the
    /// navigation interface.
    /// </summary>
    public static List<IPermissionRoleWithNavigation> GetRoles()
    {
        /*
         * Level 1
         */
        PermissionRole agencyAdministrator = new()
        {
            Type = PermissionRoleType.AgencyAdministrator,
            Space = PermissionSpaceType.Agency,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationClientRole_Create, true),
                new Permission(PermissionType.Agency_ApplicationClientRole_Delete, true),
                new Permission(PermissionType.Agency_ApplicationClientRole_Read, true),
                new Permission(PermissionType.Agency_ApplicationClientRole_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationClientRole_Update, true),
                new Permission(PermissionType.Agency_ApplicationClient_Create, true),
                new Permission(PermissionType.Agency_ApplicationClient_Delete, true),
                new Permission(PermissionType.Agency_ApplicationClient_Read, true),
                new Permission(PermissionType.Agency_ApplicationClient_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationClient_Update, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_Create, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_Delete, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_Update, true),
                new Permission(PermissionType.Agency_Client_Create, true),
                new Permission(PermissionType.Agency_Client_Delete, true),
                new Permission(PermissionType.Agency_Client_Export, true),
                new Permission(PermissionType.Agency_Client_Platform_Add, true),
                new Permission(PermissionType.Agency_Client_Platform_Remove, true),
                new Permission(PermissionType.Agency_Community_Create, true),
                new Permission(PermissionType.Agency_Event_Credit_Collect, true),
                new Permission(PermissionType.Agency_PlatformModuleVersionConfiguration_Add, true),
                new Permission(PermissionType.Agency_PlatformModuleVersionConfiguration_Update, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Create, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Delete, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Update, true),
                new Permission(PermissionType.Agency_Platform_Create, true),
                new Permission(PermissionType.Agency_Platform_Delete, true),
                new Permission(PermissionType.Agency_Platform_Read, true),
                new Permission(PermissionType.Agency_Platform_ReadAll, true),
                new Permission(PermissionType.Agency_Platform_Update, true),
                new Permission(PermissionType.Agency_Project_Create, true),
                new Permission(PermissionType.Agency_Saga_Start, true),
                new Permission(PermissionType.CustomField_Field_Create, true),
                new Permission(PermissionType.CustomField_Field_Delete, true),
                new Permission(PermissionType.CustomField_Field_Update, true),
                new Permission(PermissionType.CustomField_Form_Clone, true),
                new Permission(PermissionType.CustomField_Form_Create, true),
                new Permission(PermissionType.CustomField_Form_Delete, true),
                new Permission(PermissionType.CustomField_Form_Update, true),
                new Permission(PermissionType.CustomField_Item_Create, true),
                new Permission(PermissionType.CustomField_Item_Delete, true),
                new Permission(PermissionType.CustomField_Item_Update, true),
                new Permission(PermissionType.CustomField_Section_Create, true),
                new Permission(PermissionType.CustomField_Section_Delete, true),
                new Permission(PermissionType.CustomField_Section_Update, true),
                new Permission(PermissionType.CustomField_SubSection_Create, true),
                new Permission(PermissionType.CustomField_SubSection_Delete, true),
                new Permission(PermissionType.CustomField_SubSection_Update, true),
                new Permission(PermissionType.Document_MailProvider_Agency_Create, true),
                new Permission(PermissionType.Document_MailProvider_Agency_Delete, true),
                new Permission(PermissionType.Document_MailProvider_Agency_Update, true),
                new Permission(PermissionType.Document_MailProvider_Client_Create, true),
                new Permission(PermissionType.Document_MailProvider_Client_Delete, true),
                new Permission(PermissionType.Document_MailProvider_Client_Update, true),
                new Permission(PermissionType.Document_MailProvider_Operation_Create, true),
                new Permission(PermissionType.Document_MailProvider_Operation_Delete, true),
                new Permission(PermissionType.Document_MailProvider_Operation_Update, true),
                new Permission(PermissionType.Document_MailWhitelist_Agency_Create, true),
                new Permission(PermissionType.Document_MailWhitelist_Agency_Delete, true),
                new Permission(PermissionType.Document_MailWhitelist_Client_Create, true),
                new Permission(PermissionType.Document_MailWhitelist_Client_Delete, true),
                new Permission(PermissionType.Document_MailWhitelist_Operation_Create, true),
                new Permission(PermissionType.Document_MailWhitelist_Operation_Delete, true),
                new Permission(PermissionType.Programme_Anomaly_Run, true),
                new Permission(PermissionType.Programme_Clash_Run, true),
                new Permission(PermissionType.Registration_ParticipantRoleQuery_Run, true)
            ]
        };

        /*
         * Level 2
         */
        PermissionRole agencyManager = new()
        {
            Type = PermissionRoleType.AgencyManager,
            Space = PermissionSpaceType.Agency,
            Permissions =
            [
                new Permission(PermissionType.Agency_Definition_Read, true)
            ]
        };

        // The only role that sets IsRestrictedClient, and one of three roles that set
        // IsRestrictedOperation; agencyBasic also sets both flags at once. The other roles leave
        // both flags unset, so they keep whatever default the property has. In the link list
        // below, agencyBasic appears only as the second argument of a link from agencyManager and
        // never as a parent. It therefore ends with nothing attached to its Children. Several of
        // its types, such as Agency_Client_ReadAll and Agency_Product_ReadAll, also appear in
        // other roles' lists.
        PermissionRole agencyBasic = new()
        {
            Type = PermissionRoleType.AgencyBasic,
            Space = PermissionSpaceType.Agency,
            IsRestrictedClient = true,
            IsRestrictedOperation = true,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadIsAgency, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadPermissions, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadRole, true),
                new Permission(PermissionType.Agency_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Event_ReadAll, true),
                new Permission(PermissionType.Agency_Module_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Account_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Agency_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Client_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Module_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_Product_ReadAll, true)
            ]
        };

        // Placed in the Account space. This role is the second argument of two links, one from
        // agencyAdministrator and one from agencyManager. It therefore sits in two parents'
        // Children collections at once, so the graph is not a tree. It is also the first argument
        // of links to clientAdministrator and accountManager, and its Children receive those two
        // links in that order. Agency_ApplicationUser_Agency_Read and ReadAll sit here, in an
        // Account-space role, rather than in agencyBasic. A test that looks for them by space
        // should expect that.
        PermissionRole accountAdministrator = new()
        {
            Type = PermissionRoleType.AccountAdministrator,
            Space = PermissionSpaceType.Account,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Account_Create, true),
                new Permission(PermissionType.Agency_ApplicationUser_Account_Delete, true),
                new Permission(PermissionType.Agency_ApplicationUser_Account_Update, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadAll, true),
                new Permission(PermissionType.Agency_Client_Update, true),
                new Permission(PermissionType.Agency_Community_Update, true),
                new Permission(PermissionType.Agency_Invoice_Create, true),
                new Permission(PermissionType.Agency_Project_Update, true),
                new Permission(PermissionType.Agency_Ticket_Account_Export, true),
                new Permission(PermissionType.Agency_Ticket_CanBeInvoiced_Update, true),
                new Permission(PermissionType.Storage_Client_Settings_Read, true),
                new Permission(PermissionType.Storage_Client_Settings_Update, true)
            ]
        };

        // Shares many types with clientAdministrator, for example Agency_Client_Credit_Read,
        // Agency_Event_Create, Agency_OperationPlatformModuleVersion_Add and
        // Agency_Transaction_ReadAll. Because each role builds its own Permission objects, editing
        // one list does not change the other. It also shares Agency_Operation_Credit_Read and
        // Agency_Operation_SupportTime_Read with operationAdministrator. A test that expects a
        // type to come from exactly one role has to allow for these overlaps. In the links, this
        // role is a child of accountAdministrator and the parent of clientManager and
        // accountBasic.
        PermissionRole accountManager = new()
        {
            Type = PermissionRoleType.AccountManager,
            Space = PermissionSpaceType.Account,
            Permissions =
            [
                new Permission(PermissionType.Agency_Client_BlockingThreshold_Read, true),
                new Permission(PermissionType.Agency_Client_Credit_Credit, true),
                new Permission(PermissionType.Agency_Client_Credit_Debit, true),
                new Permission(PermissionType.Agency_Client_Credit_Read, true),
                new Permission(PermissionType.Agency_Client_Platform_ReadAll, true),
                new Permission(PermissionType.Agency_Client_SupportBlockingThreshold_Read, true),
                new Permission(PermissionType.Agency_Client_SupportTime_Credit, true),
                new Permission(PermissionType.Agency_Client_SupportTime_Read, true),
                new Permission(PermissionType.Agency_Contract_Create, true),
                new Permission(PermissionType.Agency_Contract_ReadAll, true),
                new Permission(PermissionType.Agency_Contract_Update, true),
                new Permission(PermissionType.Agency_Event_Create, true),
                new Permission(PermissionType.Agency_Event_Create_Bypass_BlockingThreshold, true),
                new Permission(PermissionType.Agency_Event_Create_Bypass_License, true),
                new Permission(PermissionType.Agency_LicensePlatformModuleVersion_Add, true),
                new Permission(PermissionType.Agency_LicensePlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_License_Create, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_Add, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_Update, true),
                new Permission(PermissionType.Agency_Operation_Credit_Read, true),
                new Permission(PermissionType.Agency_Operation_SupportTime_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersionConfiguration_ReadAll, true),
                new Permission(PermissionType.Agency_Transaction_ReadAll, true),
                new Permission(PermissionType.SpeakerManagement_QuotaRecord_BatchCreate, true),
                new Permission(PermissionType.SpeakerManagement_QuotaRecord_Create, true),
                new Permission(PermissionType.SpeakerManagement_Settings_Create, true),
                new Permission(PermissionType.SpeakerManagement_Settings_Update, true)
            ]
        };

        // Placed in the Client space. It is a child of accountAdministrator and the parent of
        // operationAdministrator and clientManager. Those two links are added to its Children in
        // that order. Its list overlaps heavily with accountManager's, so removing a type here may
        // leave it granted through that role in any test that gathers types across the whole set.
        // Agency_License_Read and Agency_License_ReadAll appear here and in accountBasic.
        // Agency_Ticket_Read and Agency_Ticket_ReadAll also appear in both roles.
        PermissionRole clientAdministrator = new()
        {
            Type = PermissionRoleType.ClientAdministrator,
            Space = PermissionSpaceType.Client,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Client_Create, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_Delete, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_Update, true),
                new Permission(PermissionType.Agency_Client_Credit_Read, true),
                new Permission(PermissionType.Agency_Client_Platform_ReadAll, true),
                new Permission(PermissionType.Agency_Client_SalesManager_Read, true),
                new Permission(PermissionType.Agency_Client_SupportTime_Read, true),
                new Permission(PermissionType.Agency_Event_Create, true),
                new Permission(PermissionType.Agency_LicensePlatformModuleVersion_Add, true),
                new Permission(PermissionType.Agency_LicensePlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_License_Read, true),
                new Permission(PermissionType.Agency_License_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_Add, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_Update, true),
                new Permission(PermissionType.Agency_PlatformModuleVersionConfiguration_ReadAll, true),
                new Permission(PermissionType.Agency_SupportTransaction_ReadAll, true),
                new Permission(PermissionType.Agency_Ticket_Export, true),
                new Permission(PermissionType.Agency_Ticket_Read, true),
                new Permission(PermissionType.Agency_Ticket_ReadAll, true),
                new Permission(PermissionType.Agency_Transaction_ReadAll, true)
            ]
        };

        // This role has two parents, accountManager and clientAdministrator, so it is reachable
        // from both branches of the graph. It is the first argument of links to operationManager
        // and clientBasic. All five of its permission types also appear in accountBasic's list:
        // Agency_ApplicationUser_Client_Read, Agency_ApplicationUser_Client_ReadAll,
        // Agency_ApplicationUser_Client_ReadInvitationUrl, Agency_Community_ReadAll and
        // Agency_Event_Update. The last one does not; Agency_Event_Update is granted only here. If
        // a test checks which role grants it, clientManager is the only candidate.
        PermissionRole clientManager = new()
        {
            Type = PermissionRoleType.ClientManager,
            Space = PermissionSpaceType.Client,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Client_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadInvitationUrl, true),
                new Permission(PermissionType.Agency_Community_ReadAll, true),
                new Permission(PermissionType.Agency_Event_Update, true)
            ]
        };

        // Placed in the Operation space, yet it lists Agency_ApplicationUser_Client_ReadAll. The
        // space value does not limit which permission types a role's list may hold. In the links,
        // this role is the only child of clientAdministrator on the operation side. It is also the
        // parent of moduleAdministrator and operationManager, which are added to its Children in
        // that order. The three Document_MailSender_Operation types, for create, delete and
        // update, are granted here and in no other role.
        PermissionRole operationAdministrator = new()
        {
            Type = PermissionRoleType.OperationAdministrator,
            Space = PermissionSpaceType.Operation,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_Create, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_Delete, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_Update, true),
                new Permission(PermissionType.Agency_Operation_Credit_Read, true),
                new Permission(PermissionType.Agency_Operation_SupportTime_Read, true),
                new Permission(PermissionType.Document_MailSender_Operation_Create, true),
                new Permission(PermissionType.Document_MailSender_Operation_Delete, true),
                new Permission(PermissionType.Document_MailSender_Operation_Update, true)
            ]
        };

        // Permissions is set to an explicitly empty collection rather than left unset. A test
        // reading this role's own list gets zero entries instead of relying on the property's
        // default. Even so, the role sits in the middle of the graph. It has two parents,
        // clientManager and operationAdministrator, and two children, moduleManager and
        // operationBasic. Any code that walks the graph therefore passes through a role that
        // grants nothing directly. Assertions about its permissions must not assume it has any.
        PermissionRole operationManager = new()
        {
            Type = PermissionRoleType.OperationManager,
            Space = PermissionSpaceType.Operation,
            Permissions = []
        };

        // A leaf role. Its only link is as the second argument from operationManager, so its
        // Children receive nothing. Unlike agencyBasic, clientBasic and accountBasic, it leaves
        // IsRestrictedClient and IsRestrictedOperation unset.
        // Agency_ApplicationUser_Operation_Read, ReadAll, ReadPermissions and ReadRole live here.
        // Of those, only Read and ReadAll are repeated, in accountBasic's list. Many of its
        // remaining types repeat in clientBasic and moduleBasic, such as Agency_Event_Read and
        // Agency_Product_ReadAll.
        PermissionRole operationBasic = new()
        {
            Type = PermissionRoleType.OperationBasic,
            Space = PermissionSpaceType.Operation,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadIsAgency, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_ReadPermissions, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_ReadRole, true),
                new Permission(PermissionType.Agency_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Community_Read, true),
                new Permission(PermissionType.Agency_Contract_Active_Read, true),
                new Permission(PermissionType.Agency_Event_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Event_Read, true),
                new Permission(PermissionType.Agency_Module_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Module_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_Product_ReadAll, true)
            ]
        };

        // Placed in the Module space. It has a single parent, operationAdministrator, and a single
        // child, moduleManager. This list holds the create, update, delete and ordering types for
        // the Programme, Registration and Role groups. The matching read types sit further down,
        // mostly in moduleManager and moduleBasic. Document_MailProvider_Operation_ReadAll is the
        // one type here that moduleManager also lists, and each role holds its own Permission
        // instance for it. Several types here appear in no other role, so removing one drops it
        // from the fixture entirely.
        PermissionRole moduleAdministrator = new()
        {
            Type = PermissionRoleType.ModuleAdministrator,
            Space = PermissionSpaceType.Module,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Module_Create, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_Delete, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_Update, true),
                new Permission(PermissionType.Document_Keyword_Document_Create, true),
                new Permission(PermissionType.Document_Keyword_Document_Delete, true),
                new Permission(PermissionType.Document_Keyword_Document_Update, true),
                new Permission(PermissionType.Document_Keyword_Operation_Create, true),
                new Permission(PermissionType.Document_Keyword_Operation_Delete, true),
                new Permission(PermissionType.Document_Keyword_Operation_Update, true),
                new Permission(PermissionType.Document_Layout_Client_Create, true),
                new Permission(PermissionType.Document_Layout_Client_Delete, true),
                new Permission(PermissionType.Document_Layout_Client_Update, true),
                new Permission(PermissionType.Document_Layout_Operation_Create, true),
                new Permission(PermissionType.Document_Layout_Operation_Delete, true),
                new Permission(PermissionType.Document_Layout_Operation_Update, true),
                new Permission(PermissionType.Document_MailProvider_Operation_ReadAll, true),
                new Permission(PermissionType.Document_MailSender_Create, true),
                new Permission(PermissionType.Document_MailSender_Delete, true),
                new Permission(PermissionType.Document_MailSender_MailTemplate_Create, true),
                new Permission(PermissionType.Document_MailSender_MailTemplate_Delete, true),
                new Permission(PermissionType.Document_MailSender_MailTemplate_Update, true),
                new Permission(PermissionType.Document_MailSender_Module_Create, true),
                new Permission(PermissionType.Document_MailSender_Module_Delete, true),
                new Permission(PermissionType.Document_MailSender_Module_Update, true),
                new Permission(PermissionType.Document_MailSender_Update, true),
                new Permission(PermissionType.Document_ProgrammeExport_Create, true),
                new Permission(PermissionType.Document_ProgrammeExport_Delete, true),
                new Permission(PermissionType.Document_ProgrammeExport_Update, true),
                new Permission(PermissionType.Programme_Room_Delete, true),
                new Permission(PermissionType.Programme_SearchFilter_Bypass_Ownership, true),
                new Permission(PermissionType.Programme_SessionTemplate_Create, true),
                new Permission(PermissionType.Programme_SessionTemplate_Delete, true),
                new Permission(PermissionType.Programme_SessionTemplate_Update, true),
                new Permission(PermissionType.Programme_Session_DeleteAll, true),
                new Permission(PermissionType.Programme_Session_NumberingAll, true),
                new Permission(PermissionType.Programme_Session_PatchAll, true),
                new Permission(PermissionType.Programme_Settings_Anomaly_ReadAll, true),
                new Permission(PermissionType.Programme_Settings_Anomaly_UpdateAll, true),
                new Permission(PermissionType.Programme_Settings_Clash_Update, true),
                new Permission(PermissionType.Programme_Settings_Numbering_Update, true),
                new Permission(PermissionType.Programme_Settings_ProgrammeOnline_Read, true),
                new Permission(PermissionType.Programme_Settings_ProgrammeOnline_Update, true),
                new Permission(PermissionType.Programme_TagGroup_Create, true),
                new Permission(PermissionType.Programme_TagGroup_Delete, true),
                new Permission(PermissionType.Programme_TagGroup_Update, true),
                new Permission(PermissionType.Programme_TagType_Create, true),
                new Permission(PermissionType.Programme_TagType_Delete, true),
                new Permission(PermissionType.Programme_TagType_OrderAll, true),
                new Permission(PermissionType.Programme_TagType_Update, true),
                new Permission(PermissionType.Programme_Tag_Create, true),
                new Permission(PermissionType.Programme_Tag_Delete, true),
                new Permission(PermissionType.Programme_Tag_OrderAll, true),
                new Permission(PermissionType.Programme_Tag_Update, true),
                new Permission(PermissionType.Registration_Benefit_Create, true),
                new Permission(PermissionType.Registration_Benefit_Delete, true),
                new Permission(PermissionType.Registration_Benefit_OrderAll, true),
                new Permission(PermissionType.Registration_Benefit_Update, true),
                new Permission(PermissionType.Registration_Contact_Delete, true),
                new Permission(PermissionType.Registration_Contact_FacultyBan, true),
                new Permission(PermissionType.Registration_Contact_Merge, true),
                new Permission(PermissionType.Registration_CostCenter_Create, true),
                new Permission(PermissionType.Registration_CostCenter_Delete, true),
                new Permission(PermissionType.Registration_CostCenter_Update, true),
                new Permission(PermissionType.Registration_Participant_InvitationStatus_UpdateAll, true),
                new Permission(PermissionType.Registration_Privilege_Benefit_Update, true),
                new Permission(PermissionType.Registration_Privilege_CostCenter_Update, true),
                new Permission(PermissionType.Registration_Privilege_Create, true),
                new Permission(PermissionType.Registration_Privilege_Delete, true),
                new Permission(PermissionType.Registration_Privilege_OrderAll, true),
                new Permission(PermissionType.Registration_Privilege_Update, true),
                new Permission(PermissionType.Registration_SearchFilter_Bypass_Ownership, true),
                new Permission(PermissionType.Role_Profile_Create, true),
                new Permission(PermissionType.Role_Profile_Delete, true),
                new Permission(PermissionType.Role_Profile_Update, true),
                new Permission(PermissionType.Role_Role_Create, true),
                new Permission(PermissionType.Role_Role_Delete, true),
                new Permission(PermissionType.Role_Role_Update, true)
            ]
        };

        // This role has two parents, operationManager and moduleAdministrator, so a traversal from
        // either side reaches it. Its only child is moduleBasic. Agency_Community_Read appears
        // here and also in operationBasic and accountBasic. The read types for the Document
        // Keyword, Layout and MailProvider groups are concentrated in this role. The matching
        // write types for those groups sit in moduleAdministrator and agencyAdministrator. A test
        // that pairs a write with its read must look across those roles.
        PermissionRole moduleManager = new()
        {
            Type = PermissionRoleType.ModuleManager,
            Space = PermissionSpaceType.Module,
            Permissions =
            [
                new Permission(PermissionType.Agency_Community_Read, true),
                new Permission(PermissionType.Document_Document_Create, true),
                new Permission(PermissionType.Document_Document_Delete, true),
                new Permission(PermissionType.Document_Document_Preview, true),
                new Permission(PermissionType.Document_Document_Update, true),
                new Permission(PermissionType.Document_Keyword_Document_Read, true),
                new Permission(PermissionType.Document_Keyword_Document_ReadAll, true),
                new Permission(PermissionType.Document_Keyword_Operation_Read, true),
                new Permission(PermissionType.Document_Keyword_Operation_ReadAll, true),
                new Permission(PermissionType.Document_Keyword_Read, true),
                new Permission(PermissionType.Document_Keyword_ReadAll, true),
                new Permission(PermissionType.Document_Layout_Client_Read, true),
                new Permission(PermissionType.Document_Layout_Client_ReadAll, true),
                new Permission(PermissionType.Document_Layout_Operation_Read, true),
                new Permission(PermissionType.Document_Layout_Operation_ReadAll, true),
                new Permission(PermissionType.Document_MailNotificationSettings_Update, true),
                new Permission(PermissionType.Document_MailProvider_Agency_Read, true),
                new Permission(PermissionType.Document_MailProvider_Agency_ReadAll, true),
                new Permission(PermissionType.Document_MailProvider_Client_Read, true),
                new Permission(PermissionType.Document_MailProvider_Client_ReadAll, true),
                new Permission(PermissionType.Document_MailProvider_Operation_Read, true),
                new Permission(PermissionType.Document_MailProvider_Operation_ReadAll, true),
                new Permission(PermissionType.Document_MailSender_MailTemplate_Read, true),
                new Permission(PermissionType.Document_MailSender_MailTemplate_ReadAll, true),
                new Permission(PermissionType.Document_MailSender_Module_Read, true),
                new Permission(PermissionType.Document_MailSender_Operation_Read, true),
                new Permission(PermissionType.Document_MailSender_Read, true),
                new Permission(PermissionType.Document_MailTemplate_Contact_Send, true),
                new Permission(PermissionType.Document_MailTemplate_Create, true),
                new Permission(PermissionType.Document_MailTemplate_Delete, true),
                new Permission(PermissionType.Document_MailTemplate_Participant_Send, true),
                new Permission(PermissionType.Document_MailTemplate_Update, true),
                new Permission(PermissionType.Document_MailWhitelist_Agency_ReadAll, true),
                new Permission(PermissionType.Document_MailWhitelist_Client_ReadAll, true),
                new Permission(PermissionType.Document_MailWhitelist_Operation_ReadAll, true),
                new Permission(PermissionType.Document_ProgrammeExport_Export, true),
                new Permission(PermissionType.Document_ProgrammeExport_Read, true),
                new Permission(PermissionType.Invoicing_Operations_Edit, true),
                new Permission(PermissionType.Invoicing_Operations_Read, true),
                new Permission(PermissionType.Invoicing_Providers_Create, true),
                new Permission(PermissionType.Invoicing_Providers_Delete, true),
                new Permission(PermissionType.Invoicing_Providers_Read, true),
                new Permission(PermissionType.Invoicing_Providers_Update, true),
                new Permission(PermissionType.Programme_Activity_InvitationActivity_ReadAll, true),
                new Permission(PermissionType.Programme_Activity_Replace, true),
                new Permission(PermissionType.Programme_Anomaly_Patch, true),
                new Permission(PermissionType.Programme_Chair_Create, true),
                new Permission(PermissionType.Programme_Chair_Delete, true),
                new Permission(PermissionType.Programme_Chair_Form_Update, true),
                new Permission(PermissionType.Programme_Chair_Form_UpdateAll, true),
                new Permission(PermissionType.Programme_Chair_OrderAll, true),
                new Permission(PermissionType.Programme_Chair_Quality_UpdateAll, true),
                new Permission(PermissionType.Programme_Chair_Update, true),
                new Permission(PermissionType.Programme_Clash_Patch, true),
                new Permission(PermissionType.Programme_Dashboard_Faculty_Read, true),
                new Permission(PermissionType.Programme_Dashboard_InvitationStatus_Read, true),
                new Permission(PermissionType.Programme_Dashboard_Issues_Read, true),
                new Permission(PermissionType.Programme_Dashboard_Overview_Read, true),
                new Permission(PermissionType.Programme_Dashboard_Programme_Read, true),
                new Permission(PermissionType.Programme_Dashboard_SessionPublicationStatus_Read, true),
                new Permission(PermissionType.Programme_Dashboard_SessionStatus_Read, true),
                new Permission(PermissionType.Programme_Export, true),
                new Permission(PermissionType.Programme_Faculty_Agenda_Update, true),
                new Permission(PermissionType.Programme_Faculty_Invitation_SendAll, true),
                new Permission(PermissionType.Programme_Faculty_Invitation_UpdateAll, true),
                new Permission(PermissionType.Programme_InvitationActivity_Replace, true),
                new Permission(PermissionType.Programme_Presentation_BulkCreate, true),
                new Permission(PermissionType.Programme_Presentation_Clone, true),
                new Permission(PermissionType.Programme_Presentation_Create, true),
                new Permission(PermissionType.Programme_Presentation_Delete, true),
                new Permission(PermissionType.Programme_Presentation_Form_Update, true),
                new Permission(PermissionType.Programme_Presentation_Form_UpdateAll, true),
                new Permission(PermissionType.Programme_Presentation_OrderAll, true),
                new Permission(PermissionType.Programme_Presentation_PatchAll, true),
                new Permission(PermissionType.Programme_Presentation_Update, true),
                new Permission(PermissionType.Programme_Room_Create, true),
                new Permission(PermissionType.Programme_Room_OrderAll, true),
                new Permission(PermissionType.Programme_Room_Update, true),
                new Permission(PermissionType.Programme_SearchFilter_Operation_Create, true),
                new Permission(PermissionType.Programme_SearchFilter_Operation_Delete, true),
                new Permission(PermissionType.Programme_SearchFilter_Operation_Update, true),
                new Permission(PermissionType.Programme_Session_Calendar_Update, true),
                new Permission(PermissionType.Programme_Session_Clone, true),
                new Permission(PermissionType.Programme_Session_Convocation_Create, true),
                new Permission(PermissionType.Programme_Session_Convocation_Delete, true),
                new Permission(PermissionType.Programme_Session_Create, true),
                new Permission(PermissionType.Programme_Session_Delete, true),
                new Permission(PermissionType.Programme_Session_Form_Update, true),
                new Permission(PermissionType.Programme_Session_Form_UpdateAll, true),
                new Permission(PermissionType.Programme_Session_PublishAll, true),
                new Permission(PermissionType.Programme_Session_Status_Update, true),
                new Permission(PermissionType.Programme_Session_Status_UpdateAll, true),
                new Permission(PermissionType.Programme_Session_Tag_UpdateAll, true),
                new Permission(PermissionType.Programme_Session_Token_Create, true),
                new Permission(PermissionType.Programme_Session_Update, true),
                new Permission(PermissionType.Programme_Settings_Invitation_Update, true),
                new Permission(PermissionType.Programme_Settings_Scheduler_Update, true),
                new Permission(PermissionType.Programme_Speaker_Create, true),
                new Permission(PermissionType.Programme_Speaker_Delete, true),
                new Permission(PermissionType.Programme_Speaker_Form_Update, true),
                new Permission(PermissionType.Programme_Speaker_Form_UpdateAll, true),
                new Permission(PermissionType.Programme_Speaker_OrderAll, true),
                new Permission(PermissionType.Programme_Speaker_Quality_UpdateAll, true),
                new Permission(PermissionType.Programme_Speaker_Update, true),
                new Permission(PermissionType.Programme_Token_Revoke, true),
                new Permission(PermissionType.Registration_Contact_Activity_Matching, true),
                new Permission(PermissionType.Registration_Contact_Create, true),
                new Permission(PermissionType.Registration_Contact_Form_Update, true),
                new Permission(PermissionType.Registration_Contact_Form_UpdateAll, true),
                new Permission(PermissionType.Registration_Contact_InvitationActivity_Matching, true),
                new Permission(PermissionType.Registration_Contact_Role_UpdateAll, true),
                new Permission(PermissionType.Registration_Contact_Update, true),
                new Permission(PermissionType.Registration_CostCenter_Matrix_Export, true),
                new Permission(PermissionType.Registration_Dashboard_Read, true),
                new Permission(PermissionType.Registration_Dashboard_Role_OrderAll, true),
                new Permission(PermissionType.Registration_Dashboard_Role_Update, true),
                new Permission(PermissionType.Registration_Participant_Activity_Matching, true),
                new Permission(PermissionType.Registration_Participant_Benefit_OverrideAll, true),
                new Permission(PermissionType.Registration_Participant_Benefit_Update, true),
                new Permission(PermissionType.Registration_Participant_Create, true),
                new Permission(PermissionType.Registration_Participant_Export, true),
                new Permission(PermissionType.Registration_Participant_Form_Update, true),
                new Permission(PermissionType.Registration_Participant_Form_UpdateAll, true),
                new Permission(PermissionType.Registration_Participant_InvitationActivity_Matching, true),
                new Permission(PermissionType.Registration_Participant_InvitationStatus_Update, true),
                new Permission(PermissionType.Registration_Participant_Mail_SendAll, true),
                new Permission(PermissionType.Registration_Participant_PatchAll, true),
                new Permission(PermissionType.Registration_Participant_Profile_Update, true),
                new Permission(PermissionType.Registration_Participant_Role_UpdateAll, true),
                new Permission(PermissionType.Registration_Participant_Update, true),
                new Permission(PermissionType.Registration_Privilege_Export, true),
                new Permission(PermissionType.Registration_SearchFilter_Operation_Create, true),
                new Permission(PermissionType.Registration_SearchFilter_Operation_Delete, true),
                new Permission(PermissionType.Registration_SearchFilter_Operation_Update, true)
            ]
        };

        // The deepest leaf. It is the child of moduleManager only and has no children of its own,
        // so it is the end of every downward path through the module branch. Most entries are
        // grouped by name prefix, but a few, such as Document_EmailingStatistics_Export and the
        // Invoicing entries, sit outside that grouping. Nothing in this method checks for a
        // repeated type, so search the whole list before adding one. It also holds read types for
        // the CustomField groups, whose write types live only in agencyAdministrator.
        PermissionRole moduleBasic = new()
        {
            Type = PermissionRoleType.ModuleBasic,
            Space = PermissionSpaceType.Module,
            Permissions =
            [
                new Permission(PermissionType.Abstract_Abstract_Keyword_ReadAll, true),
                new Permission(PermissionType.Abstract_Abstract_Read, true),
                new Permission(PermissionType.Abstract_Abstract_ReadAll, true),
                new Permission(PermissionType.Abstract_Category_Read, true),
                new Permission(PermissionType.Abstract_Category_ReadAll, true),
                new Permission(PermissionType.Abstract_CoAuthor_Read, true),
                new Permission(PermissionType.Abstract_CoAuthor_ReadAll, true),
                new Permission(PermissionType.Abstract_Depositary_Read, true),
                new Permission(PermissionType.Abstract_Depositary_ReadAll, true),
                new Permission(PermissionType.Abstract_Keyword_Read, true),
                new Permission(PermissionType.Abstract_Keyword_ReadAll, true),
                new Permission(PermissionType.Abstract_Theme_Keyword_ReadAll, true),
                new Permission(PermissionType.Abstract_Theme_Read, true),
                new Permission(PermissionType.Abstract_Theme_ReadAll, true),
                new Permission(PermissionType.Abstract_Type_Read, true),
                new Permission(PermissionType.Abstract_Type_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadIsAgency, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_ReadPermissions, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_ReadRole, true),
                new Permission(PermissionType.Agency_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Contract_Active_Read, true),
                new Permission(PermissionType.Agency_Event_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Event_Read, true),
                new Permission(PermissionType.Agency_Module_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Module_ReadAll, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_Product_ReadAll, true),
                new Permission(PermissionType.CustomField_Field_Read, true),
                new Permission(PermissionType.CustomField_Field_ReadAll, true),
                new Permission(PermissionType.CustomField_Form_Read, true),
                new Permission(PermissionType.CustomField_Form_ReadAll, true),
                new Permission(PermissionType.CustomField_Item_Read, true),
                new Permission(PermissionType.CustomField_Item_ReadAll, true),
                new Permission(PermissionType.CustomField_Section_Read, true),
                new Permission(PermissionType.CustomField_Section_ReadAll, true),
                new Permission(PermissionType.CustomField_SubSection_Read, true),
                new Permission(PermissionType.CustomField_SubSection_ReadAll, true),
                new Permission(PermissionType.Document_Contact_Mail_Read, true),
                new Permission(PermissionType.Document_Contact_Mail_ReadAll, true),
                new Permission(PermissionType.Document_Contact_Mail_Tracking_ReadAll, true),
                new Permission(PermissionType.Document_Document_Read, true),
                new Permission(PermissionType.Document_Document_ReadAll, true),
                new Permission(PermissionType.Document_EmailingStatistics_Read, true),
                new Permission(PermissionType.Document_MailNotificationSettings_ReadAll, true),
                new Permission(PermissionType.Document_MailTemplate_Preview, true),
                new Permission(PermissionType.Document_MailTemplate_Read, true),
                new Permission(PermissionType.Document_MailTemplate_ReadAll, true),
                new Permission(PermissionType.Document_Participant_Mail_Read, true),
                new Permission(PermissionType.Document_Participant_Mail_ReadAll, true),
                new Permission(PermissionType.Document_Participant_Mail_Tracking_ReadAll, true),
                new Permission(PermissionType.Document_EmailingStatistics_Export, true),
                new Permission(PermissionType.Programme_Anomaly_ReadAll, true),
                new Permission(PermissionType.Programme_Chair_Form_Read, true),
                new Permission(PermissionType.Programme_Chair_Form_ReadAll, true),
                new Permission(PermissionType.Programme_Chair_Quality_ReadAll, true),
                new Permission(PermissionType.Programme_Chair_Read, true),
                new Permission(PermissionType.Programme_Chair_ReadAll, true),
                new Permission(PermissionType.Programme_Clash_ReadAll, true),
                new Permission(PermissionType.Programme_Definition_Read, true),
                new Permission(PermissionType.Programme_Faculty_Activity_ReadAll, true),
                new Permission(PermissionType.Programme_Faculty_Anomaly_ReadAll, true),
                new Permission(PermissionType.Programme_Faculty_Calendar_Read, true),
                new Permission(PermissionType.Programme_Faculty_Clash_ReadAll, true),
                new Permission(PermissionType.Programme_Faculty_Read, true),
                new Permission(PermissionType.Programme_Faculty_ReadAll, true),
                new Permission(PermissionType.Programme_Participant_Convocation_ReadAll, true),
                new Permission(PermissionType.Programme_Presentation_Form_Read, true),
                new Permission(PermissionType.Programme_Presentation_Form_ReadAll, true),
                new Permission(PermissionType.Programme_Presentation_Read, true),
                new Permission(PermissionType.Programme_Presentation_ReadAll, true),
                new Permission(PermissionType.Programme_Room_Clash_ReadAll, true),
                new Permission(PermissionType.Programme_Room_Read, true),
                new Permission(PermissionType.Programme_Room_ReadAll, true),
                new Permission(PermissionType.Programme_SearchFilter_Agency_ReadAll, true),
                new Permission(PermissionType.Programme_SearchFilter_Operation_Read, true),
                new Permission(PermissionType.Programme_SearchFilter_Operation_ReadAll, true),
                new Permission(PermissionType.Programme_SessionTemplate_Read, true),
                new Permission(PermissionType.Programme_SessionTemplate_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Anomaly_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Calendar_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Clash_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Convocation_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Form_Read, true),
                new Permission(PermissionType.Programme_Session_Form_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Read, true),
                new Permission(PermissionType.Programme_Session_ReadAll, true),
                new Permission(PermissionType.Programme_Session_TagType_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Tag_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Tags_ReadAll, true),
                new Permission(PermissionType.Programme_Session_Token_ReadAll, true),
                new Permission(PermissionType.Programme_Settings_Calendar_Read, true),
                new Permission(PermissionType.Programme_Settings_Clash_Read, true),
                new Permission(PermissionType.Programme_Settings_Invitation_Read, true),
                new Permission(PermissionType.Programme_Settings_Numbering_Read, true),
                new Permission(PermissionType.Programme_Settings_Scheduler_Read, true),
                new Permission(PermissionType.Programme_Speaker_Form_Read, true),
                new Permission(PermissionType.Programme_Speaker_Form_ReadAll, true),
                new Permission(PermissionType.Programme_Speaker_Quality_ReadAll, true),
                new Permission(PermissionType.Programme_Speaker_Read, true),
                new Permission(PermissionType.Programme_Speaker_ReadAll, true),
                new Permission(PermissionType.Programme_TagGroup_Read, true),
                new Permission(PermissionType.Programme_TagGroup_ReadAll, true),
                new Permission(PermissionType.Programme_TagType_Read, true),
                new Permission(PermissionType.Programme_TagType_ReadAll, true),
                new Permission(PermissionType.Programme_TagType_TagGroups_ReadAll, true),
                new Permission(PermissionType.Programme_Tag_Read, true),
                new Permission(PermissionType.Programme_Tag_ReadAll, true),
                new Permission(PermissionType.Programme_Token_Read, true),
                new Permission(PermissionType.Registration_Benefit_Participant_Matrix_Read, true),
                new Permission(PermissionType.Registration_Benefit_Read, true),
                new Permission(PermissionType.Registration_Benefit_ReadAll, true),
                new Permission(PermissionType.Registration_Contact_Form_Read, true),
                new Permission(PermissionType.Registration_Contact_Form_ReadAll, true),
                new Permission(PermissionType.Registration_Contact_Read, true),
                new Permission(PermissionType.Registration_Contact_ReadAll, true),
                new Permission(PermissionType.Registration_CostCenter_Matrix_Read, true),
                new Permission(PermissionType.Registration_CostCenter_Read, true),
                new Permission(PermissionType.Registration_CostCenter_ReadAll, true),
                new Permission(PermissionType.Registration_Definition_Read, true),
                new Permission(PermissionType.Registration_Participant_Form_Read, true),
                new Permission(PermissionType.Registration_Participant_Form_ReadAll, true),
                new Permission(PermissionType.Registration_Participant_Read, true),
                new Permission(PermissionType.Registration_Participant_ReadAll, true),
                new Permission(PermissionType.Registration_Privilege_Benefit_ReadAll, true),
                new Permission(PermissionType.Registration_Privilege_Cost_ReadAll, true),
                new Permission(PermissionType.Registration_Privilege_Participant_Matrix_Read, true),
                new Permission(PermissionType.Registration_Privilege_Participants_ReadAll, true),
                new Permission(PermissionType.Registration_Privilege_Read, true),
                new Permission(PermissionType.Registration_Privilege_ReadAll, true),
                new Permission(PermissionType.Registration_SearchFilter_Agency_ReadAll, true),
                new Permission(PermissionType.Registration_SearchFilter_Operation_Read, true),
                new Permission(PermissionType.Registration_SearchFilter_Operation_ReadAll, true),
                new Permission(PermissionType.Role_Definition_Read, true),
                new Permission(PermissionType.Role_Profile_Read, true),
                new Permission(PermissionType.Role_Profile_ReadAll, true),
                new Permission(PermissionType.Role_Role_Read, true),
                new Permission(PermissionType.Role_Role_ReadAll, true),
                new Permission(PermissionType.Invoicing_Invoices_Create, true),
                new Permission(PermissionType.Invoicing_Invoices_Delete, true),
                new Permission(PermissionType.Invoicing_Invoices_Read, true),
                new Permission(PermissionType.Invoicing_Invoices_Update, true),
                new Permission(PermissionType.Invoicing_Webhooks_Create, true),
                new Permission(PermissionType.Invoicing_Webhooks_Delete, true),
                new Permission(PermissionType.Invoicing_Webhooks_Read, true),
                new Permission(PermissionType.Invoicing_Webhooks_Update, true)
            ]
        };

        // Sets IsRestrictedOperation but not IsRestrictedClient; accountBasic uses the same
        // combination. It has two parents, accountBasic and clientManager, and no children, so it
        // ends two separate branches. Agency_Project_Read and Agency_Project_ReadAll appear here
        // and in accountBasic. Agency_Project_Create is only in agencyAdministrator, and
        // Agency_Project_Update is only in accountAdministrator.
        // Agency_PermissionRole_Client_ReadAll is shared with agencyBasic and accountBasic.
        PermissionRole clientBasic = new()
        {
            Type = PermissionRoleType.ClientBasic,
            Space = PermissionSpaceType.Client,
            IsRestrictedOperation = true,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadIsAgency, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadPermissions, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadRole, true),
                new Permission(PermissionType.Agency_Client_Read, true),
                new Permission(PermissionType.Agency_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Contract_Active_Read, true),
                new Permission(PermissionType.Agency_Event_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Event_Read, true),
                new Permission(PermissionType.Agency_Module_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Client_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Module_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_Product_ReadAll, true),
                new Permission(PermissionType.Agency_Project_Read, true),
                new Permission(PermissionType.Agency_Project_ReadAll, true)
            ]
        };

        // Declared last but returned sixth, between accountManager and clientAdministrator. Its
        // position in the returned list differs from its position here. It sets
        // IsRestrictedOperation only. It is the only role with Basic in its name that also acts as
        // a parent, through its link to clientBasic, and its own parent is accountManager. Its
        // list repeats many read types found in clientManager, clientBasic and
        // clientAdministrator. So removing a type here may not remove it from the fixture as a
        // whole.
        PermissionRole accountBasic = new()
        {
            Type = PermissionRoleType.AccountBasic,
            Space = PermissionSpaceType.Account,
            IsRestrictedOperation = true,
            Permissions =
            [
                new Permission(PermissionType.Agency_ApplicationUser_Account_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Account_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Account_ReadPermissions, true),
                new Permission(PermissionType.Agency_ApplicationUser_Account_ReadRole, true),
                new Permission(PermissionType.Agency_ApplicationUser_Agency_ReadIsAgency, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Client_ReadInvitationUrl, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Module_ReadAll, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_Read, true),
                new Permission(PermissionType.Agency_ApplicationUser_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_Client_Read, true),
                new Permission(PermissionType.Agency_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Client_SalesManager_Read, true),
                new Permission(PermissionType.Agency_Client_SalesManager_ReadAll, true),
                new Permission(PermissionType.Agency_Community_Read, true),
                new Permission(PermissionType.Agency_Community_ReadAll, true),
                new Permission(PermissionType.Agency_Contract_Active_Read, true),
                new Permission(PermissionType.Agency_Contract_Read, true),
                new Permission(PermissionType.Agency_Event_Client_ReadAll, true),
                new Permission(PermissionType.Agency_Event_Read, true),
                new Permission(PermissionType.Agency_Invoice_Read, true),
                new Permission(PermissionType.Agency_Invoice_ReadAll, true),
                new Permission(PermissionType.Agency_License_Read, true),
                new Permission(PermissionType.Agency_License_ReadAll, true),
                new Permission(PermissionType.Agency_Module_ReadAll, true),
                new Permission(PermissionType.Agency_OperationPlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Account_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Client_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Module_ReadAll, true),
                new Permission(PermissionType.Agency_PermissionRole_Operation_ReadAll, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_Read, true),
                new Permission(PermissionType.Agency_PlatformModuleVersion_ReadAll, true),
                new Permission(PermissionType.Agency_Product_ReadAll, true),
                new Permission(PermissionType.Agency_Project_Read, true),
                new Permission(PermissionType.Agency_Project_ReadAll, true),
                new Permission(PermissionType.Agency_SupportTransaction_ReadAll, true),
                new Permission(PermissionType.Agency_Ticket_Account_Read, true),
                new Permission(PermissionType.Agency_Ticket_Account_ReadAll, true),
                new Permission(PermissionType.Agency_Ticket_Read, true),
                new Permission(PermissionType.Agency_Ticket_ReadAll, true),
                new Permission(PermissionType.SpeakerManagement_Settings_Read, true)
            ]
        };

        // Declares nineteen links, each with the parent role as its first argument, since the loop
        // below treats the first as Parent. agencyAdministrator is the only role that never
        // appears second, so it is the single top of the graph. Several roles appear second in two
        // links, giving the structure more than one path to them. For example, clientManager is
        // reached both from accountManager and from clientAdministrator. Building this list links
        // nothing by itself; only the loop that follows attaches the links to the roles.
        List<PermissionRoleHierarchy> hierarchy =
        [
            new PermissionRoleHierarchy(agencyAdministrator, accountAdministrator),
            new PermissionRoleHierarchy(agencyAdministrator, agencyManager),
            new PermissionRoleHierarchy(agencyManager, accountAdministrator),
            new PermissionRoleHierarchy(agencyManager, agencyBasic),

            new PermissionRoleHierarchy(accountAdministrator, clientAdministrator),
            new PermissionRoleHierarchy(accountAdministrator, accountManager),

            new PermissionRoleHierarchy(accountManager, clientManager),
            new PermissionRoleHierarchy(accountManager, accountBasic),
            new PermissionRoleHierarchy(accountBasic, clientBasic),

            new PermissionRoleHierarchy(clientAdministrator, operationAdministrator),
            new PermissionRoleHierarchy(clientAdministrator, clientManager),

            new PermissionRoleHierarchy(clientManager, operationManager),
            new PermissionRoleHierarchy(clientManager, clientBasic),

            new PermissionRoleHierarchy(operationAdministrator, moduleAdministrator),
            new PermissionRoleHierarchy(operationAdministrator, operationManager),

            new PermissionRoleHierarchy(operationManager, moduleManager),
            new PermissionRoleHierarchy(operationManager, operationBasic),

            new PermissionRoleHierarchy(moduleAdministrator, moduleManager),

            new PermissionRoleHierarchy(moduleManager, moduleBasic)
        ];

        // Attaches the links in list order, so each parent's Children keep the order in which its
        // links are declared above. For example, agencyAdministrator ends with its link to
        // accountAdministrator first and its link to agencyManager second. The loop runs once per
        // call on roles created in the same call, so repeated calls never add a link twice to one
        // role. Removing this loop would leave every role's Children without these links.
        foreach (PermissionRoleHierarchy permissionRoleHierarchy in hierarchy)
        {
            // Adds the link object itself, not the other role, so navigation from a parent goes
            // through the PermissionRoleHierarchy to reach the related role. Only the Parent side
            // is written here; this loop puts nothing on the second role. A role with two parents,
            // such as operationManager, receives no links in this step. It only appears inside the
            // two link objects held by its parents' Children.
            permissionRoleHierarchy.Parent.Children.Add(permissionRoleHierarchy);
        }

        // Returns the same role instances that the links point at, so changes made through this
        // list are visible when walking the graph, and the reverse holds too. The fifteen roles
        // are ordered by space: agency, account, client, operation, then module. Within each space
        // they go administrator, manager, then basic. A test that indexes by position depends on
        // this order. For example, index 5 is accountBasic and index 8 is clientBasic. The list is
        // built fresh on each call.
        return
        [
            agencyAdministrator,
            agencyManager,
            agencyBasic,
            accountAdministrator,
            accountManager,
            accountBasic,
            clientAdministrator,
            clientManager,
            clientBasic,
            operationAdministrator,
            operationManager,
            operationBasic,
            moduleAdministrator,
            moduleManager,
            moduleBasic
        ];
    }

    /// <summary>
    /// Independent of GetRoles: it creates no roles and reads none. Each entry is built from two
    /// TechnicalModuleType values and one PermissionType, in that order. The permission types used
    /// here are drawn from the same enum as the role lists, so an entry can name a type that some
    /// role also grants. It cannot reference a role object.
    /// </summary>
    public static List<IPermissionModuleWhitelist> GetPermissionModulesWhitelist()
    {
        // Builds a concrete List of PermissionModuleWhitelist entries, then spreads it into a
        // collection expression typed as a list of the interface. The spread is needed because a
        // list of the concrete type is not a list of its interface, so the inner list could not be
        // returned as it stands. The same permission type may appear with different module pairs.
        // For example, Agency_ApplicationUser_Module_ReadRole is paired with Registration and
        // Registration, with Programme and Programme, and with Registration and Programme. So only
        // the two module types together with the permission type tell entries apart.
        return
        [
            .. new List<PermissionModuleWhitelist>
            {
                // 1.1
                new(TechnicalModuleType.Registration, TechnicalModuleType.Agency,
                    PermissionType.Registration_Contact_ReadAll),
                // 1.2
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Contact_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.Registration_Contact_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_Read),
                // 1.3
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Form_Create),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Section_Create),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_SubSection_Create),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Field_Create),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Item_Create),
                // 1.4
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_Form_Update),
                // 2.1
                new(TechnicalModuleType.Registration, TechnicalModuleType.Registration,
                    PermissionType.Agency_ApplicationUser_Module_ReadRole),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Registration,
                    PermissionType.Agency_ApplicationUser_Module_ReadPermissions),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Contact_Activity_Matching),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Contact_InvitationActivity_Matching),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_Activity_Matching),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_InvitationActivity_Matching),
                // 2.3
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Document_MailTemplate_Participant_Send),
                // 3
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Document_Participant_Mail_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Document_Participant_Mail_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Document_Participant_Mail_Tracking_ReadAll),
                // 4
                new(TechnicalModuleType.Programme, TechnicalModuleType.Programme,
                    PermissionType.Agency_ApplicationUser_Module_ReadRole),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Form_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Form_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Section_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Section_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_SubSection_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_SubSection_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.CustomField_Field_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Field_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Item_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme, PermissionType.CustomField_Item_Read),

                // 5
                new(TechnicalModuleType.Programme, TechnicalModuleType.Programme,
                    PermissionType.Agency_ApplicationUser_Module_ReadPermissions),

                // 6
                new(TechnicalModuleType.Role, TechnicalModuleType.Programme, PermissionType.Role_Role_ReadAll),

                // Agency
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Agency_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Agency_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Agency_Read),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Agency_Update),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Agency_Delete),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Client_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Client_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Client_Read),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Client_Update),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Client_Delete),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Operation_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Operation_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Operation_Read),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Operation_Update),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailProvider_Operation_Delete),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Agency_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Agency_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Agency_Delete),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Client_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Client_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Client_Delete),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Operation_ReadAll),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Operation_Create),
                new(TechnicalModuleType.Document, TechnicalModuleType.Agency,
                    PermissionType.Document_MailWhitelist_Operation_Delete),

                // Faculty
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Agency_ApplicationUser_Module_ReadRole),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Agency_ApplicationUser_Module_ReadPermissions),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_InvitationStatus_Update),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_Form_Read),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Registration_Participant_Form_ReadAll),
                new(TechnicalModuleType.Registration, TechnicalModuleType.Programme,
                    PermissionType.Programme_Token_Read)
            }
        ];
    }
}
