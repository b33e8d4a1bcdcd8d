/*
 * Values every scene shares: the name of the scene left last, and whether texts are shown in
 * English, which they are on every system but a Japanese one.
 */
using UnityEngine;

public static class Define {

	public static string BeforeSceneName;

	public static bool IsEnglishLanguage () {
		return Application.systemLanguage != SystemLanguage.Japanese;
	}
}
