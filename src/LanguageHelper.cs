/// <summary>
/// Text in the player's language: a localization key gives its text, other text stays as it is.
/// </summary>
public class LanguageHelper
{
	public static string GetLanguageString(string text)
	{
		return Localization.Get(text);
	}
}
