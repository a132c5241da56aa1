/*
 * Caches the Steam app id at start; UnlockAchievement sets one achievement by its API name and
 * stores the stats so the unlock is sent to Steam.
 */
using UnityEngine;
using Steamworks;

public class Steam_Achievements : MonoBehaviour {
	
	public CGameID m_GameID;
	public AppId_t appID;
	
	void Start () {
		appID = SteamUtils.GetAppID(); // Проверка если приложение Стим //  Достаём ID игры
		m_GameID = new CGameID (SteamUtils.GetAppID());
	}
	
	void Update () {
		
	}
	
	public void UnlockAchievement(string Achievement) {
		
		// Достижение
		SteamUserStats.SetAchievement(Achievement);
		SteamUserStats.StoreStats();
	}
}
