/// <summary>
/// While g_fShow is false no info text is shown.
/// </summary>
public class InfoViewPanel
{
	public static bool g_fShow = true;
}
