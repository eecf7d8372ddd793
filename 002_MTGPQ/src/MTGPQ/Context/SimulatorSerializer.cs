using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using MTGPQ.Service;

namespace MTGPQ.Context
{
	// The bot-against-bot simulator's settings: the decks of each side and how many fights each pairing of decks plays.
	// Written beside the program (persistent data) as BattleSimulator.json; read again when a simulated fight is set up.
	public static class SimulatorSerializer
	{
		public const string kFileName = "BattleSimulator.json";

		public class SimulatorPlayer
		{
			public List<PlayerInfo> Decks = new List<PlayerInfo>();
		}

		private class Settings
		{
			public int BattleCount;
			public SimulatorPlayer LeftPlayer;
			public SimulatorPlayer RightPlayer;
		}

		public static int BattleCount { get; set; } = 1;
		public static SimulatorPlayer LeftPlayer { get; private set; } = new SimulatorPlayer();
		public static SimulatorPlayer RightPlayer { get; private set; } = new SimulatorPlayer();

		public static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, kFileName); }
		}

		public static void LoadFromRuntime()
		{
			if (!File.Exists(FilePath))
			{
				Debug.LogWarning("[SimulatorSerializer] No simulator settings at " + FilePath);
				return;
			}
			Settings pSettings = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(FilePath));
			BattleCount = pSettings.BattleCount;
			LeftPlayer = pSettings.LeftPlayer ?? new SimulatorPlayer();
			RightPlayer = pSettings.RightPlayer ?? new SimulatorPlayer();
		}

		public static void SaveToRuntime()
		{
			Settings pSettings = new Settings { BattleCount = BattleCount, LeftPlayer = LeftPlayer, RightPlayer = RightPlayer };
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(pSettings, Formatting.Indented));
		}
	}
}
