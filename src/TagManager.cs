/// <summary>
/// Tag names that scripts look objects up by.
/// </summary>
public static class TagManager {

	public const string Tutorial = "Tutorial";
	public const string CameraManager = "CameraManager";
}
