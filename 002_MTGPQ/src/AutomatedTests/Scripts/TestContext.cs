using System.Collections.Generic;
using UnityEngine;

namespace AutomatedTests.Scripts
{
	/// <summary>
	/// The test scene's choices and the accounts its scripts make and share: the guest logged in, a second guest, the
	/// card the tutorial gives, the booster bought, the guild joined, the events tried
	/// </summary>
	public class TestContext : MonoBehaviour
	{
		public string GuestId;
		public string Password;
		public string SecondaryGuestId;
		public string SecondaryPassword;
		public string CardToTestInTutorial;
		public string BoosterPackToBuy;
		public int GuildId;
		public BestHTTP.Cookies.Cookie GodfatherCookie;
		public bool IsLightScenario;
		// The events to play, by id
		public Dictionary<string, string> TestEvents = new Dictionary<string, string>();

		public static void Log(string sMessage)
		{
			Debug.Log("[Test] " + sMessage);
		}
	}
}
