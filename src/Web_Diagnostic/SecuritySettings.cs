/*
 * Groups the value sets the diagnostics share: outcomes of a log attempt, permission levels,
 * numbered browser security settings and security zones.
 */
namespace Web_Diagnostic
{
    /// <summary>
    /// Stored as a byte, with Succeeded as 0 through Unknown as 4 in declared order.
    /// </summary>
    public enum LogResults : byte
    {
        Succeeded,
        DirectoryDoesNotExist,
        PermissionDenied,
        KeyAlreadyExists,
        Unknown
    }

    /// <summary>
    /// Enable, Prompt and Disable are 0, 1 and 3, as the zone settings store them; NotFound is -1,
    /// which is why the type is signed.
    /// </summary>
    public enum PermissionLevel : short
    {
        Enable = 0,
        Prompt = 1,
        Disable = 3,
        NotFound = -1,
    }

    /// <summary>
    /// Each member has a fixed number rather than a sequential one, so editing a number changes
    /// what it matches, while reordering members does not.
    /// </summary>
    public enum SecuritySettings
    {
        Download_Signed_ActiveX_Controls = 1001,
        Download_Unsigned_ActiveX_Controls = 1004,
        Run_ActiveX_controls_And_plugIns = 1200,
        Initialize_And_Run_ActiveX_Not_Marked_AsSafe = 1201,
        Active_Scripting = 1400,
        Scripting_Of_Java_Programs = 1402,
        Script_ActiveX_Controls_Marked_As_Safe_For_Scripting = 1405,
        Access_Data_Sources_Across_Domains = 1406,
        Allow_Paste_Operations_Via_Script = 1407,
        Submit_NonEncrypted_Form_Data = 1601,
        Font_Download = 1604,
        Unknown = 1605,
        User_Data_Persistence = 1606,
        Navigate_SubFrames_Across_Different_Domains = 1607,
        Allow_META_REFRESH = 1608,
        Display_Mixed_Content = 1609,
        Installation_Of_Desktop_Items = 1800,
        Drag_and_Drop = 1802,
        File_Download = 1803,
        Load_Applications_and_Files_in_IFRAME = 1804
    }

    /// <summary>
    /// No explicit values, so MyComputer is 0 through RestrictedSites 4; inserting or reordering
    /// members shifts them.
    /// </summary>
    public enum Zone : byte
    {
        MyComputer,
        LocalIntranet,
        TrustedSites,
        Internet,
        RestrictedSites
    }
}
