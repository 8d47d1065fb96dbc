using System.Collections.Frozen;

namespace solneVik.Permissions.Domain;

// Public methods of the FrontOffice, secured by a specific permission
public static class FrontOffice
{

    /// <summary>
    /// Permissions the front office checks; the value tells whether the front office also exposes
    /// it (true) or only checks it internally (false). Frozen for fast read-only lookups, so it
    /// cannot be changed at runtime.
    /// </summary>
    public static readonly FrozenDictionary<PermissionType, bool> Permissions = new Dictionary<PermissionType, bool>
    {
        // Management application (back-office)
        {PermissionType.Agency_Client_Country_ReadAll, false},
        {PermissionType.CustomField_Form_ReadAll, false},
        {PermissionType.CustomField_Form_Read, false},
        {PermissionType.CustomField_Section_ReadAll, false},
        {PermissionType.CustomField_Section_Read, false},
        {PermissionType.CustomField_SubSection_ReadAll, false},
        {PermissionType.CustomField_SubSection_Read, false},
        {PermissionType.CustomField_Field_ReadAll, false},
        {PermissionType.CustomField_Field_Read, false},
        {PermissionType.CustomField_Item_ReadAll, false},
        {PermissionType.CustomField_Item_Read, false},

        // Desk
        {PermissionType.Registration_Participant_Read, true}, // to enter the Desk
        {PermissionType.Registration_Participant_InvitationStatus_Update, true}, // to publish a participant invitation
        {PermissionType.Registration_Participant_Form_Read, true}, // to see registrants
        {PermissionType.Registration_Participant_Form_ReadAll, true}, // to see faculty
        {PermissionType.Registration_Participant_Form_Update, true}, // to publish ourselves at registration
        {PermissionType.Registration_Participant_Form_UpdateAll, true}, // to publish registrants
        {PermissionType.Programme_Settings_Invitation_Read, false}, // to configure invitations
        {PermissionType.Programme_Faculty_Calendar_Read, true}, // to see our calendar
        {PermissionType.Programme_Settings_Calendar_Read, false}, // to see chair+faculty calendars

        // Planner
        {PermissionType.Programme_Chair_ReadAll, false}, // to enter the department
        {PermissionType.Programme_Chair_Form_Read, true}, // to see our department in the *Department Plan tab
        {PermissionType.Programme_Chair_Form_ReadAll, true}, // to see other departments in the *Department Plan tab
        {PermissionType.Programme_Chair_Form_Update, true}, // to select our own department's faculty
        {PermissionType.Programme_Chair_Form_UpdateAll, true}, // to select other department's faculty
        {PermissionType.Programme_Participant_Convocation_ReadAll, true}, // to convoke participants
        {PermissionType.Programme_Faculty_Read, true}, // to see our faculty activities
        {PermissionType.Programme_Faculty_Activity_ReadAll, true}, // to see faculty's activities
        {PermissionType.Programme_Faculty_Invitation_UpdateAll, true}, // to toggle participant invitations
        {PermissionType.Programme_Presentation_ReadAll, false}, // to manage meeting papers
        {PermissionType.Programme_Room_ReadAll, false}, // to see rooms
        {PermissionType.Programme_Speaker_ReadAll, false}, // to access the BackOffice
        {PermissionType.Programme_Speaker_Form_Read, true}, // to see our content's characteristics
        {PermissionType.Programme_Speaker_Form_ReadAll, true}, // to see everyone's content's characteristics
        {PermissionType.Programme_Speaker_Form_Update, true}, // to update our content's characteristics
        {PermissionType.Programme_Speaker_Form_UpdateAll, true}, // to update everyone's content's characteristics

        // Documents
        {PermissionType.Document_Participant_Mail_ReadAll, true}, // to see the participant's profile
        {PermissionType.Document_Participant_Mail_Read, true}, // to read the participant's mails
        {PermissionType.Document_Participant_Document_ReadAll, true}, // to see the participant's profile
        {PermissionType.Document_Participant_Document_Read, true} // to see documents for themselves
    }.ToFrozenDictionary();
}
