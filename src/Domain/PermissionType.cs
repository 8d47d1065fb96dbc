/*
 * Defines the closed set of permission codes, one enum member per capability, grouped into module
 * regions and named Module_Resource, then an optional sub-resource or scope, then Action. No
 * member has an explicit value, so C# numbers them by position: Unknown is 0 and each later member
 * is one more than the member above it. Because the codes are stored as int, a member's position
 * is its persisted identity. Inserting, removing or reordering any member changes what every later
 * stored number means. Region markers, blank lines and comments take no part in the numbering.
 */
namespace solneVik.Permissions.Domain;

/// <summary>
/// Enumerates all the permissions used in the application.
/// Permissions are stored as int in the database
/// 0 = Unknown
/// </summary>
public enum PermissionType
{
    /// <summary>
    /// As 0, Unknown is also default(PermissionType), so an uninitialised field, or a zero read
    /// back from storage, lands here rather than on a real permission.
    /// </summary>
    Unknown,
    #region Agency

    /// <summary>
    /// First real code, value 1; counting on from here, Agency_ApplicationClient_Create is 2, Read
    /// 3, Update 4 and Delete 5.
    /// </summary>
    Agency_ApplicationClient_ReadAll,
    Agency_ApplicationClient_Create,
    Agency_ApplicationClient_Read,
    Agency_ApplicationClient_Update,
    Agency_ApplicationClient_Delete,

    /// <summary>
    /// Client-role codes follow straight on at 6 through 10; any member slotted between these
    /// blocks would push them, and every code below, up by one.
    /// </summary>
    Agency_ApplicationClientRole_ReadAll,
    Agency_ApplicationClientRole_Create,
    Agency_ApplicationClientRole_Read,
    Agency_ApplicationClientRole_Update,
    Agency_ApplicationClientRole_Delete,

    /// <summary>
    /// ApplicationUser codes are split into one block per managed scope, in the order Agency,
    /// Account, Client, Operation, Module; this Agency block holds 11 through 18 and is the only
    /// one with a ReadIsAgency code (18).
    /// </summary>
    Agency_ApplicationUser_Agency_ReadAll,
    Agency_ApplicationUser_Agency_Create,
    Agency_ApplicationUser_Agency_Read,
    Agency_ApplicationUser_Agency_Update,
    Agency_ApplicationUser_Agency_Delete,
    Agency_ApplicationUser_Agency_ReadRole,
    Agency_ApplicationUser_Agency_ReadPermissions,
    Agency_ApplicationUser_Agency_ReadIsAgency,

    Agency_ApplicationUser_Account_ReadAll,
    Agency_ApplicationUser_Account_Create,
    Agency_ApplicationUser_Account_Read,
    Agency_ApplicationUser_Account_Update,
    Agency_ApplicationUser_Account_Delete,
    Agency_ApplicationUser_Account_ReadRole,
    Agency_ApplicationUser_Account_ReadPermissions,

    /// <summary>
    /// The Client-scope block ends with ReadInvitationUrl at 33, so it holds eight codes, 26
    /// through 33, where the Account, Operation and Module blocks hold seven each.
    /// </summary>
    Agency_ApplicationUser_Client_ReadAll,
    Agency_ApplicationUser_Client_Create,
    Agency_ApplicationUser_Client_Read,
    Agency_ApplicationUser_Client_Update,
    Agency_ApplicationUser_Client_Delete,
    Agency_ApplicationUser_Client_ReadRole,
    Agency_ApplicationUser_Client_ReadPermissions,
    Agency_ApplicationUser_Client_ReadInvitationUrl,

    Agency_ApplicationUser_Operation_ReadAll,
    Agency_ApplicationUser_Operation_Create,
    Agency_ApplicationUser_Operation_Read,
    Agency_ApplicationUser_Operation_Update,
    Agency_ApplicationUser_Operation_Delete,
    Agency_ApplicationUser_Operation_ReadRole,
    Agency_ApplicationUser_Operation_ReadPermissions,

    Agency_ApplicationUser_Module_ReadAll,
    Agency_ApplicationUser_Module_Create,
    Agency_ApplicationUser_Module_Read,
    Agency_ApplicationUser_Module_Update,
    Agency_ApplicationUser_Module_Delete,
    Agency_ApplicationUser_Module_ReadRole,
    Agency_ApplicationUser_Module_ReadPermissions,

    /// <summary>
    /// Client codes run 48 through 66 and combine CRUD with sub-resource actions: in
    /// Agency_Client_Credit_Debit (57) the Credit segment is the sub-resource and Debit the action,
    /// whereas Agency_Client_Credit_Credit (56) uses Credit for both.
    /// </summary>
    Agency_Client_ReadAll,
    Agency_Client_Create,
    Agency_Client_Read,
    Agency_Client_Update,
    Agency_Client_Delete,
    Agency_Client_Export,
    Agency_Client_Country_ReadAll,
    Agency_Client_Credit_Read,
    Agency_Client_Credit_Credit,
    Agency_Client_Credit_Debit,
    Agency_Client_BlockingThreshold_Read,
    Agency_Client_SupportTime_Read,
    Agency_Client_SupportTime_Credit,
    Agency_Client_SupportBlockingThreshold_Read,
    Agency_Client_SalesManager_ReadAll,
    Agency_Client_SalesManager_Read,
    Agency_Client_Platform_ReadAll,
    Agency_Client_Platform_Add,
    Agency_Client_Platform_Remove,

    /// <summary>
    /// Community (67 to 70) and Contract (71 to 75) have no Delete code; Contract adds Active_Read
    /// as its fifth.
    /// </summary>
    Agency_Community_ReadAll,
    Agency_Community_Create,
    Agency_Community_Read,
    Agency_Community_Update,

    Agency_Contract_ReadAll,
    Agency_Contract_Create,
    Agency_Contract_Read,
    Agency_Contract_Update,
    Agency_Contract_Active_Read,

    Agency_Definition_Read,

    Agency_Event_ReadAll,
    Agency_Event_Client_ReadAll,
    Agency_Event_Create,
    /// <summary>
    /// The bypass codes are separate members, 80 and 81, not flags on Agency_Event_Create (79). The
    /// enum carries no [Flags] attribute and its values are consecutive, so OR-ing them gives an
    /// unrelated code: for example 79 | 80 = 95, which is Agency_Operation_Credit_Read.
    /// </summary>
    Agency_Event_Create_Bypass_BlockingThreshold,
    Agency_Event_Create_Bypass_License,
    Agency_Event_Read,
    Agency_Event_Update,
    Agency_Event_Credit_Collect,

    Agency_FeatureManagement_ReadAll,

    Agency_Invoice_ReadAll,
    Agency_Invoice_Create,
    Agency_Invoice_Read,

    Agency_License_ReadAll,
    Agency_License_Create,
    Agency_License_Read,
    Agency_LicensePlatformModuleVersion_ReadAll,
    Agency_LicensePlatformModuleVersion_Add,

    Agency_Module_ReadAll,

    Agency_Operation_Credit_Read,
    Agency_Operation_SupportTime_Read,

    Agency_OperationPlatformModuleVersion_ReadAll,
    Agency_OperationPlatformModuleVersion_Add,
    Agency_OperationPlatformModuleVersion_Update,

    /// <summary>
    /// PermissionRole read codes, 100 through 104, repeat the Agency, Account, Client, Operation,
    /// Module scope order of the ApplicationUser blocks.
    /// </summary>
    Agency_PermissionRole_Agency_ReadAll,
    Agency_PermissionRole_Account_ReadAll,
    Agency_PermissionRole_Client_ReadAll,
    Agency_PermissionRole_Operation_ReadAll,
    Agency_PermissionRole_Module_ReadAll,

    Agency_Platform_ReadAll,
    Agency_Platform_Create,
    Agency_Platform_Read,
    Agency_Platform_Update,
    Agency_Platform_Delete,

    Agency_PlatformModuleVersion_ReadAll,
    Agency_PlatformModuleVersion_Create,
    Agency_PlatformModuleVersion_Read,
    Agency_PlatformModuleVersion_Update,
    Agency_PlatformModuleVersion_Delete,

    Agency_PlatformModuleVersionConfiguration_ReadAll,
    Agency_PlatformModuleVersionConfiguration_Add,
    Agency_PlatformModuleVersionConfiguration_Update,

    Agency_Product_ReadAll,

    Agency_Project_ReadAll,
    Agency_Project_Create,
    Agency_Project_Read,
    Agency_Project_Update,

    Agency_Saga_Start,

    Agency_SupportTransaction_ReadAll,

    /// <summary>
    /// Ticket codes 125 through 131 pair an unscoped ReadAll/Read/Export triple with an
    /// Account-scoped one, then end with the CanBeInvoiced update at 131.
    /// </summary>
    Agency_Ticket_ReadAll,
    Agency_Ticket_Read,
    Agency_Ticket_Export,
    Agency_Ticket_Account_ReadAll,
    Agency_Ticket_Account_Read,
    Agency_Ticket_Account_Export,
    Agency_Ticket_CanBeInvoiced_Update,

    /// <summary>
    /// Value 132 closes the Agency region; CustomField starts at 133 because #region markers
    /// neither reset nor skip the count.
    /// </summary>
    Agency_Transaction_ReadAll,

    #endregion

    #region CustomField

    /// <summary>
    /// Form adds Clone (138) to the five CRUD codes; the Section, SubSection, Field and Item blocks
    /// that follow carry exactly those five each, ending the region at 158.
    /// </summary>
    CustomField_Form_ReadAll,
    CustomField_Form_Create,
    CustomField_Form_Read,
    CustomField_Form_Update,
    CustomField_Form_Delete,
    CustomField_Form_Clone,

    CustomField_Section_ReadAll,
    CustomField_Section_Create,
    CustomField_Section_Read,
    CustomField_Section_Update,
    CustomField_Section_Delete,

    CustomField_SubSection_ReadAll,
    CustomField_SubSection_Create,
    CustomField_SubSection_Read,
    CustomField_SubSection_Update,
    CustomField_SubSection_Delete,

    CustomField_Field_ReadAll,
    CustomField_Field_Create,
    CustomField_Field_Read,
    CustomField_Field_Update,
    CustomField_Field_Delete,

    CustomField_Item_ReadAll,
    CustomField_Item_Create,
    CustomField_Item_Read,
    CustomField_Item_Update,
    CustomField_Item_Delete,

    #endregion

    #region Role

    /// <summary>
    /// The Role region spans 159 through 169: a single Definition read code, then Profile and Role
    /// blocks of five CRUD codes each.
    /// </summary>
    Role_Definition_Read,

    Role_Profile_ReadAll,
    Role_Profile_Create,
    Role_Profile_Read,
    Role_Profile_Update,
    Role_Profile_Delete,

    Role_Role_ReadAll,
    Role_Role_Create,
    Role_Role_Read,
    Role_Role_Update,
    Role_Role_Delete,

    #endregion

    #region Registration

    /// <summary>
    /// Registration runs from 170 through 243 and, like the Role and Programme regions, opens with
    /// its Definition read code.
    /// </summary>
    Registration_Definition_Read,

    Registration_Benefit_ReadAll,
    Registration_Benefit_Create,
    Registration_Benefit_Read,
    Registration_Benefit_Update,
    Registration_Benefit_Delete,
    Registration_Benefit_OrderAll,
    Registration_Benefit_Participant_Matrix_Read,

    /// <summary>
    /// Contact holds fourteen codes, 178 through 191; its four Form codes are distinct values, so
    /// Form_UpdateAll (189) and Form_Update (191) are two unrelated numbers.
    /// </summary>
    Registration_Contact_ReadAll,
    Registration_Contact_Create,
    Registration_Contact_Read,
    Registration_Contact_Update,
    Registration_Contact_Delete,
    Registration_Contact_Merge,
    Registration_Contact_FacultyBan,
    Registration_Contact_Activity_Matching,
    Registration_Contact_InvitationActivity_Matching,
    Registration_Contact_Role_UpdateAll,
    Registration_Contact_Form_ReadAll,
    Registration_Contact_Form_UpdateAll,
    Registration_Contact_Form_Read,
    Registration_Contact_Form_Update,

    Registration_CostCenter_ReadAll,
    Registration_CostCenter_Create,
    Registration_CostCenter_Read,
    Registration_CostCenter_Update,
    Registration_CostCenter_Delete,
    Registration_CostCenter_Matrix_Read,
    Registration_CostCenter_Matrix_Export,

    Registration_Dashboard_Read,
    Registration_Dashboard_Role_Update,
    Registration_Dashboard_Role_OrderAll,

    /// <summary>
    /// Participant is the largest Registration block, 21 codes from 202 through 222, and its bulk
    /// codes PatchAll (220) and Mail_SendAll (221) are separate values from the single-item Update
    /// (205).
    /// </summary>
    Registration_Participant_ReadAll,
    Registration_Participant_Create,
    Registration_Participant_Read,
    Registration_Participant_Update,
    Registration_Participant_Activity_Matching,
    Registration_Participant_InvitationActivity_Matching,
    Registration_Participant_Profile_Update,
    Registration_Participant_Role_UpdateAll,
    Registration_Participant_InvitationStatus_Update,
    Registration_Participant_InvitationStatus_UpdateAll,
    Registration_Participant_Benefit_OverrideAll,
    Registration_Participant_Benefit_Update,
    Registration_Participant_PrivilegesComment_Update,
    Registration_Participant_Form_ReadAll,
    Registration_Participant_Form_UpdateAll,
    Registration_Participant_Form_Read,
    Registration_Participant_Form_Update,
    Registration_Participant_Export,
    Registration_Participant_PatchAll,
    Registration_Participant_Mail_SendAll,
    Registration_Participant_Impersonate,

    /// <summary>
    /// Privilege codes span 223 through 235 and reach into related resources through segments such
    /// as Benefit, Cost, Participants and CostCenter.
    /// </summary>
    Registration_Privilege_ReadAll,
    Registration_Privilege_Create,
    Registration_Privilege_Read,
    Registration_Privilege_Update,
    Registration_Privilege_Delete,
    Registration_Privilege_Benefit_ReadAll,
    Registration_Privilege_Benefit_Update,
    Registration_Privilege_Cost_ReadAll,
    Registration_Privilege_Participants_ReadAll,
    Registration_Privilege_CostCenter_Update,
    Registration_Privilege_OrderAll,
    Registration_Privilege_Export,
    Registration_Privilege_Participant_Matrix_Read,

    /// <summary>
    /// Search filters are scoped by Operation and Agency, with Bypass_Ownership as its own value
    /// (242); Programme repeats this block at 306 through 312.
    /// </summary>
    Registration_SearchFilter_Operation_ReadAll,
    Registration_SearchFilter_Operation_Create,
    Registration_SearchFilter_Operation_Read,
    Registration_SearchFilter_Operation_Update,
    Registration_SearchFilter_Operation_Delete,
    Registration_SearchFilter_Agency_ReadAll,
    Registration_SearchFilter_Bypass_Ownership,
    /// <summary>
    /// Value 243 closes Registration; Programme begins at 244 with its Definition read code.
    /// </summary>
    Registration_ParticipantRoleQuery_Run,

    #endregion

    #region Programme

    Programme_Definition_Read,

    Programme_Export,

    Programme_Activity_InvitationActivity_ReadAll,

    Programme_Anomaly_ReadAll,
    Programme_Anomaly_Patch,
    Programme_Anomaly_Run,
    /// <summary>
    /// Programme_Activity_Replace (250) is listed among the Anomaly codes, but its placement only
    /// affects reading order; its number is simply the next one.
    /// </summary>
    Programme_Activity_Replace,

    Programme_Chair_ReadAll,
    Programme_Chair_Create,
    Programme_Chair_Read,
    Programme_Chair_Update,
    Programme_Chair_Delete,
    Programme_Chair_OrderAll,

    /// <summary>
    /// Despite the Legacy marks these stay in place: removing the two would move
    /// Programme_Chair_Form_ReadAll from 259 to 257 and shift every later stored code down by two.
    /// </summary>
    Programme_Chair_Quality_ReadAll, // Legacy
    Programme_Chair_Quality_UpdateAll, // Legacy

    Programme_Chair_Form_ReadAll,
    Programme_Chair_Form_UpdateAll,
    Programme_Chair_Form_Read,
    Programme_Chair_Form_Update,

    Programme_Clash_ReadAll,
    Programme_Clash_Patch,
    Programme_Clash_Run,

    /// <summary>
    /// Each dashboard panel has its own read code, 266 through 272, so there are seven distinct
    /// dashboard read codes and no single one covering all of them.
    /// </summary>
    Programme_Dashboard_Overview_Read,
    Programme_Dashboard_Programme_Read,
    Programme_Dashboard_Faculty_Read,
    Programme_Dashboard_SessionStatus_Read,
    Programme_Dashboard_InvitationStatus_Read,
    Programme_Dashboard_SessionPublicationStatus_Read,
    Programme_Dashboard_Issues_Read,

    /// <summary>
    /// Faculty codes 273 through 281 have no Create, Update or Delete, only reads plus the
    /// Invitation and Agenda actions.
    /// </summary>
    Programme_Faculty_ReadAll,
    Programme_Faculty_Read,
    Programme_Faculty_Activity_ReadAll,
    Programme_Faculty_Calendar_Read,
    Programme_Faculty_Anomaly_ReadAll,
    Programme_Faculty_Clash_ReadAll,
    Programme_Faculty_Invitation_UpdateAll,
    Programme_Faculty_Invitation_SendAll,
    Programme_Faculty_Agenda_Update,

    Programme_FeatureManagement_ReadAll,
    Programme_FeatureManagement_Update,

    Programme_InvitationActivity_Replace,

    Programme_Participant_Convocation_ReadAll,

    Programme_Presentation_ReadAll,
    Programme_Presentation_Create,
    Programme_Presentation_Read,
    Programme_Presentation_Update,
    Programme_Presentation_Delete,
    Programme_Presentation_Clone,
    Programme_Presentation_OrderAll,

    Programme_Presentation_Form_ReadAll,
    Programme_Presentation_Form_UpdateAll,
    Programme_Presentation_Form_Read,
    Programme_Presentation_Form_Update,

    Programme_Presentation_PatchAll,
    Programme_Presentation_BulkCreate,

    Programme_Room_ReadAll,
    Programme_Room_Create,
    Programme_Room_Read,
    Programme_Room_Update,
    Programme_Room_Delete,
    Programme_Room_Clash_ReadAll,
    Programme_Room_OrderAll,

    Programme_SearchFilter_Operation_ReadAll,
    Programme_SearchFilter_Operation_Create,
    Programme_SearchFilter_Operation_Read,
    Programme_SearchFilter_Operation_Update,
    Programme_SearchFilter_Operation_Delete,
    Programme_SearchFilter_Agency_ReadAll,
    Programme_SearchFilter_Bypass_Ownership,

    /// <summary>
    /// Session owns the longest run in Programme: 18 codes at 313 through 330. Its Convocation,
    /// Form and bulk blocks then continue up to Programme_Session_AssignGroups at 344.
    /// </summary>
    Programme_Session_ReadAll,
    Programme_Session_Create,
    Programme_Session_Read,
    Programme_Session_Update,
    Programme_Session_Delete,
    Programme_Session_Clone,
    Programme_Session_Status_Update,
    Programme_Session_Status_UpdateAll,
    Programme_Session_Anomaly_ReadAll,
    Programme_Session_Clash_ReadAll,
    Programme_Session_TagType_ReadAll,
    Programme_Session_Tag_ReadAll,
    Programme_Session_Tag_UpdateAll,
    Programme_Session_Tags_ReadAll,
    Programme_Session_Token_ReadAll,
    Programme_Session_Token_Create,
    Programme_Session_Calendar_ReadAll,
    Programme_Session_Calendar_Update,

    Programme_Session_Convocation_ReadAll,
    Programme_Session_Convocation_Create,
    Programme_Session_Convocation_Read,
    Programme_Session_Convocation_Update,
    Programme_Session_Convocation_Delete,

    Programme_Session_Form_ReadAll,
    Programme_Session_Form_UpdateAll,
    Programme_Session_Form_Read,
    Programme_Session_Form_Update,

    Programme_Session_PatchAll,
    Programme_Session_DeleteAll,
    Programme_Session_PublishAll,
    Programme_Session_NumberingAll,

    Programme_Session_AssignGroups,

    /// <summary>
    /// SessionSubmission codes start at 345; together with the Contributor, Settings, Template,
    /// Field and Campaign blocks they occupy 345 through 379.
    /// </summary>
    Programme_SessionSubmission_ReadAll,
    Programme_SessionSubmission_Read,
    Programme_SessionSubmission_Update,
    Programme_SessionSubmission_Status_Update,
    Programme_SessionSubmission_Transfer,
    Programme_SessionSubmission_Detach,
    Programme_SessionSubmission_Export,
    Programme_SessionSubmission_History_Read,
    Programme_SessionSubmission_Move,

    Programme_SessionSubmission_Contributor_ReadAll,
    Programme_SessionSubmission_Contributor_Read,
    Programme_SessionSubmission_Contributor_Create,
    Programme_SessionSubmission_Contributor_Update,
    Programme_SessionSubmission_Contributor_Delete,

    Programme_SessionSubmission_Settings_Read,
    Programme_SessionSubmission_Settings_Update,

    Programme_SessionSubmissionTemplate_ReadAll,
    Programme_SessionSubmissionTemplate_Create,
    Programme_SessionSubmissionTemplate_Read,
    Programme_SessionSubmissionTemplate_Update,
    Programme_SessionSubmissionTemplate_Delete,
    Programme_SessionSubmissionTemplate_Clone,

    Programme_SessionSubmissionField_ReadAll,
    Programme_SessionSubmissionField_Create,
    Programme_SessionSubmissionField_Read,
    Programme_SessionSubmissionField_Update,
    Programme_SessionSubmissionField_Delete,
    Programme_SessionSubmissionField_Clone,
    Programme_SessionSubmissionField_OrderAll,
    Programme_SessionSubmissionField_Item_UpdateAll,

    Programme_SessionSubmissionCampaign_ReadAll,
    Programme_SessionSubmissionCampaign_Create,
    Programme_SessionSubmissionCampaign_Read,
    Programme_SessionSubmissionCampaign_Update,
    Programme_SessionSubmissionCampaign_Delete,

    /// <summary>
    /// SessionTemplate (380 to 384) is a separate resource from SessionSubmissionTemplate (361 to
    /// 366), which also has Clone.
    /// </summary>
    Programme_SessionTemplate_ReadAll,
    Programme_SessionTemplate_Create,
    Programme_SessionTemplate_Read,
    Programme_SessionTemplate_Update,
    Programme_SessionTemplate_Delete,

    /// <summary>
    /// Settings codes go in read/update pairs per area from 385 through 397, except Calendar, which
    /// has only a read code (387).
    /// </summary>
    Programme_Settings_Anomaly_ReadAll,
    Programme_Settings_Anomaly_UpdateAll,

    Programme_Settings_Calendar_Read,

    Programme_Settings_Clash_Read,
    Programme_Settings_Clash_Update,

    Programme_Settings_Scheduler_Read,
    Programme_Settings_Scheduler_Update,

    Programme_Settings_Numbering_Read,
    Programme_Settings_Numbering_Update,

    Programme_Settings_Invitation_Read,
    Programme_Settings_Invitation_Update,

    Programme_Settings_ProgrammeOnline_Read,
    Programme_Settings_ProgrammeOnline_Update,

    Programme_Speaker_ReadAll,
    Programme_Speaker_Create,
    Programme_Speaker_Read,
    Programme_Speaker_Update,
    Programme_Speaker_Delete,
    Programme_Speaker_OrderAll,

    /// <summary>
    /// Like the Chair pair, these legacy Speaker codes (404, 405) hold positions that every later
    /// code depends on.
    /// </summary>
    Programme_Speaker_Quality_ReadAll, // Legacy
    Programme_Speaker_Quality_UpdateAll, // Legacy

    Programme_Speaker_Form_ReadAll,
    Programme_Speaker_Form_UpdateAll,
    Programme_Speaker_Form_Read,
    Programme_Speaker_Form_Update,

    Programme_Tag_ReadAll,
    Programme_Tag_Create,
    Programme_Tag_Read,
    Programme_Tag_Update,
    Programme_Tag_Delete,
    Programme_Tag_OrderAll,

    Programme_TagGroup_ReadAll,
    Programme_TagGroup_Create,
    Programme_TagGroup_Read,
    Programme_TagGroup_Update,
    Programme_TagGroup_Delete,

    Programme_TagType_ReadAll,
    Programme_TagType_Create,
    Programme_TagType_Read,
    Programme_TagType_Update,
    Programme_TagType_Delete,
    Programme_TagType_OrderAll,

    Programme_TagType_TagGroups_ReadAll,

    Programme_Token_Read,
    Programme_Token_Revoke,

    /// <summary>
    /// WorkingGroup closes Programme at 430 through 435 and lists Read before Create, so here Read
    /// is 431 and Create 432, the reverse of most blocks.
    /// </summary>
    Programme_WorkingGroup_ReadAll,
    Programme_WorkingGroup_Read,
    Programme_WorkingGroup_Create,
    Programme_WorkingGroup_Update,
    Programme_WorkingGroup_Delete,
    Programme_WorkingGroup_OrderAll,

    #endregion

    #region Document

    /// <summary>
    /// Document begins at 436; Document_Document_Preview (441) is its one addition to the five CRUD
    /// codes.
    /// </summary>
    Document_Document_ReadAll,
    Document_Document_Create,
    Document_Document_Read,
    Document_Document_Update,
    Document_Document_Delete,
    Document_Document_Preview,

    Document_Publication_ReadAll,
    Document_Publication_Create,
    Document_Publication_Read,
    Document_Publication_Update,
    Document_Publication_Delete,

    Document_Keyword_ReadAll,
    Document_Keyword_Read,

    /// <summary>
    /// Keyword codes split into a plain read pair (447, 448) and full CRUD blocks for the Operation
    /// and Document segments, 449 through 458.
    /// </summary>
    Document_Keyword_Operation_ReadAll,
    Document_Keyword_Operation_Create,
    Document_Keyword_Operation_Read,
    Document_Keyword_Operation_Update,
    Document_Keyword_Operation_Delete,

    Document_Keyword_Document_ReadAll,
    Document_Keyword_Document_Create,
    Document_Keyword_Document_Read,
    Document_Keyword_Document_Update,
    Document_Keyword_Document_Delete,

    Document_Layout_Client_ReadAll,
    Document_Layout_Client_Create,
    Document_Layout_Client_Read,
    Document_Layout_Client_Update,
    Document_Layout_Client_Delete,

    Document_Layout_Operation_ReadAll,
    Document_Layout_Operation_Create,
    Document_Layout_Operation_Read,
    Document_Layout_Operation_Update,
    Document_Layout_Operation_Delete,

    Document_Contact_Mail_ReadAll,
    Document_Contact_Mail_Read,
    Document_Contact_Mail_Tracking_ReadAll,

    Document_Participant_Mail_ReadAll,
    Document_Participant_Mail_Read,
    Document_Participant_Mail_Tracking_ReadAll,

    Document_Participant_Document_ReadAll,
    Document_Participant_Document_Read,

    Document_MailNotificationSettings_ReadAll,
    Document_MailNotificationSettings_Update,

    /// <summary>
    /// Mail providers are scoped Agency, Client, Operation, with five CRUD codes each, 479 through
    /// 493.
    /// </summary>
    Document_MailProvider_Agency_ReadAll,
    Document_MailProvider_Agency_Create,
    Document_MailProvider_Agency_Read,
    Document_MailProvider_Agency_Update,
    Document_MailProvider_Agency_Delete,

    Document_MailProvider_Client_ReadAll,
    Document_MailProvider_Client_Create,
    Document_MailProvider_Client_Read,
    Document_MailProvider_Client_Update,
    Document_MailProvider_Client_Delete,

    Document_MailProvider_Operation_ReadAll,
    Document_MailProvider_Operation_Create,
    Document_MailProvider_Operation_Read,
    Document_MailProvider_Operation_Update,
    Document_MailProvider_Operation_Delete,

    /// <summary>
    /// MailSender blocks (494 through 505) have no ReadAll code in their base, Operation or Module
    /// forms; only the MailTemplate sub-block, 506 through 510, has one.
    /// </summary>
    Document_MailSender_Create,
    Document_MailSender_Read,
    Document_MailSender_Update,
    Document_MailSender_Delete,

    Document_MailSender_Operation_Create,
    Document_MailSender_Operation_Read,
    Document_MailSender_Operation_Update,
    Document_MailSender_Operation_Delete,

    Document_MailSender_Module_Create,
    Document_MailSender_Module_Read,
    Document_MailSender_Module_Update,
    Document_MailSender_Module_Delete,

    Document_MailSender_MailTemplate_ReadAll,
    Document_MailSender_MailTemplate_Create,
    Document_MailSender_MailTemplate_Read,
    Document_MailSender_MailTemplate_Update,
    Document_MailSender_MailTemplate_Delete,

    /// <summary>
    /// MailTemplate has two send codes, one for contacts (517) and one for participants (518),
    /// besides Preview at 516.
    /// </summary>
    Document_MailTemplate_ReadAll,
    Document_MailTemplate_Create,
    Document_MailTemplate_Read,
    Document_MailTemplate_Update,
    Document_MailTemplate_Delete,
    Document_MailTemplate_Preview,
    Document_MailTemplate_Contact_Send,
    Document_MailTemplate_Participant_Send,

    /// <summary>
    /// Whitelists have ReadAll, Create and Delete but no Update, giving three codes per scope, 519
    /// through 527.
    /// </summary>
    Document_MailWhitelist_Agency_ReadAll,
    Document_MailWhitelist_Agency_Create,
    Document_MailWhitelist_Agency_Delete,

    Document_MailWhitelist_Client_ReadAll,
    Document_MailWhitelist_Client_Create,
    Document_MailWhitelist_Client_Delete,

    Document_MailWhitelist_Operation_ReadAll,
    Document_MailWhitelist_Operation_Create,
    Document_MailWhitelist_Operation_Delete,

    Document_ProgrammeExport_Create,
    Document_ProgrammeExport_Read,
    Document_ProgrammeExport_Update,
    Document_ProgrammeExport_Delete,
    Document_ProgrammeExport_Export,

    /// <summary>
    /// EmailingStatistics Read and Export, 533 and 534, end the Document region.
    /// </summary>
    Document_EmailingStatistics_Read,
    Document_EmailingStatistics_Export,

    #endregion

    #region Abstract

    /// <summary>
    /// Abstract holds only read codes, 535 through 550, and lists Read before ReadAll, so
    /// Abstract_Abstract_Read is 535 and Abstract_Abstract_ReadAll 536.
    /// </summary>
    Abstract_Abstract_Read,
    Abstract_Abstract_ReadAll,
    Abstract_Category_Read,
    Abstract_Category_ReadAll,
    Abstract_CoAuthor_Read,
    Abstract_CoAuthor_ReadAll,
    Abstract_Depositary_Read,
    Abstract_Depositary_ReadAll,
    Abstract_Keyword_Read,
    Abstract_Keyword_ReadAll,
    Abstract_Abstract_Keyword_ReadAll,
    Abstract_Theme_Read,
    Abstract_Theme_ReadAll,
    Abstract_Theme_Keyword_ReadAll,
    Abstract_Type_Read,
    Abstract_Type_ReadAll,

    #endregion

    #region Storage

    /// <summary>
    /// Client storage settings are read at 551 and updated at 552.
    /// </summary>
    Storage_Client_Settings_Read,
    Storage_Client_Settings_Update,

    #endregion

    #region Invoicing

    /// <summary>
    /// Invoicing runs 553 through 566, uses plural resource names, and has Edit (557) rather than
    /// Update for Operations.
    /// </summary>
    Invoicing_Providers_Read,
    Invoicing_Providers_Create,
    Invoicing_Providers_Update,
    Invoicing_Providers_Delete,
    Invoicing_Operations_Edit,
    Invoicing_Operations_Read,
    Invoicing_Invoices_Read,
    Invoicing_Invoices_Create,
    Invoicing_Invoices_Update,
    Invoicing_Invoices_Delete,
    Invoicing_Webhooks_Read,
    Invoicing_Webhooks_Create,
    Invoicing_Webhooks_Update,
    Invoicing_Webhooks_Delete,

    #endregion

    #region SpeakerManagement
    
    /// <summary>
    /// SpeakerManagement, 567 through 571, is the last region; new codes go after
    /// QuotaRecord_BatchCreate so that no existing stored number moves.
    /// </summary>
    SpeakerManagement_Settings_Read,
    SpeakerManagement_Settings_Create,
    SpeakerManagement_Settings_Update,
    SpeakerManagement_QuotaRecord_Create,
    /// <summary>
    /// Highest defined value, 571: C# still lets a larger int be cast to PermissionType without
    /// error, but Enum.IsDefined returns false for it and ToString gives the bare number.
    /// </summary>
    SpeakerManagement_QuotaRecord_BatchCreate,
    
    #endregion
}
