/*
 * Static scene names and a session-wide death counter shared across scenes.
 */
using UnityEngine;

public class SceneName {
	
	public static int currentPlayCount = 0;
	
	public static string MAIN_MENU = "New_MainMenu";
	/// <summary>
	/// Initialised after MAIN_MENU because static initialisers run in textual order, so it starts
	/// as New_MainMenu.
	/// </summary>
	public static string currentSceneName = MAIN_MENU;
	public static string ABOUT_INFO = "New_About_info";
	public static string LOADING = "New_Loading";
	public static string PLAY_MAIN = "New_PlayMain";
	public static string SCORE_LIST = "New_ScoreList";
	public static string CHOSE_MOTO = "New_ChoseMoto";
}
