// Stand-in for the Steam service (Steamworks.NET): there is no Steam client here, so the app id is the invalid 0 and achievements are kept in memory.
using System.Collections.Generic;

namespace Steamworks {

	public struct AppId_t {
		public uint m_AppId;
		public AppId_t (uint value) { m_AppId = value; }
	}

	public class CGameID {
		public ulong m_GameID;
		public CGameID (AppId_t appId) { m_GameID = appId.m_AppId; }
	}

	public static class SteamUtils {
		public static AppId_t GetAppID () { return new AppId_t(0); }
	}

	public static class SteamUserStats {
		static readonly HashSet<string> achieved = new HashSet<string>();

		public static bool SetAchievement (string name) { achieved.Add(name); return true; }

		public static bool StoreStats () { return true; }

		public static bool GetAchievement (string name, out bool achieved) {
			achieved = SteamUserStats.achieved.Contains(name);
			return true;
		}
	}
}
