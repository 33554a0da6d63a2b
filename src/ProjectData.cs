/// <summary>
/// The project chosen in the main menu; it lives on from scene to scene. Empty until a project is
/// created or opened.
/// </summary>
public static class ProjectData
{
    public static string _projectName = string.Empty;
    public static string _projectPath = string.Empty;
    public static string _projectPasswordHash = string.Empty;
    public static byte[] _projectPasswordSalt = new byte[0];
}
