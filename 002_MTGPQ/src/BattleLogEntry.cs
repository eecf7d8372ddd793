using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;

public class BattleLogEntry
{
	public BattleLogEntryType EntryType { get; set; }
	public int Stack { get; set; } = 1;

	public Card SourceCard { get; set; }
	public Card TargetCard { get; set; }
	public Player SourcePlayer { get; set; }
	public Player TargetPlayer { get; set; }
	public bool IsFromPlaneswalker { get; set; }

	public int AttackerPower { get; set; }
	public int AttackerToughness { get; set; }
	public int AttackerDamage { get; set; }
	public int BlockerPower { get; set; }
	public int BlockerToughness { get; set; }
	public int BlockerDamage { get; set; }
	public int TargetDamage { get; set; }
	public int TargetHealed { get; set; }
	public int AttackedPlaneswalkerHealth { get; set; }

	public Dictionary<ManaColor, int> ManaGains { get; } = new Dictionary<ManaColor, int>();
	public int PlaneswalkerManaGain { get; set; }

	public LocationType SourceLocation { get; set; }
	public LocationType DestinationLocation { get; set; }

	public BattleLogEntry(BattleLogEntryType eType)
	{
		EntryType = eType;
	}

	public override string ToString()
	{
		string sSource = SourceCard != null ? SourceCard.name : (SourcePlayer != null ? SourcePlayer.Name : "-");
		string sTarget = TargetCard != null ? TargetCard.name : (TargetPlayer != null ? TargetPlayer.Name : null);
		string sText = EntryType + " " + sSource + (sTarget != null ? " -> " + sTarget : "");
		switch (EntryType)
		{
			case BattleLogEntryType.DealDamage:
				sText += " (" + TargetDamage + " damage)";
				break;
			case BattleLogEntryType.Combat:
				sText += " (" + AttackerPower + "/" + AttackerToughness + " takes " + AttackerDamage + ", blocker takes " + BlockerDamage + ", player takes " + TargetDamage + ")";
				break;
			case BattleLogEntryType.LifeGained:
				sText += " (+" + TargetHealed + " life)";
				break;
			case BattleLogEntryType.MoveCard:
				sText += " (" + SourceLocation + " -> " + DestinationLocation + ")";
				break;
			case BattleLogEntryType.ManaGain:
				sText += " (+" + PlaneswalkerManaGain + " planeswalker mana)";
				break;
		}
		return Stack > 1 ? sText + " x" + Stack : sText;
	}
}
