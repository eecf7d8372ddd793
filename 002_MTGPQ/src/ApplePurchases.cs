using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

// The Apple purchases the game server has not validated yet: their receipts by SKU, kept on the device until consumed
public class ApplePurchases
{
	private const string kPurchasesKey = "ApplePurchases";

	private Dictionary<string, List<string>> _receipts;

	public void Initialize()
	{
		if (_receipts == null)
		{
			_receipts = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(PlayerPrefs.GetString(kPurchasesKey, "{}"));
		}
	}

	public void AddPurchase(string sku, string receipt)
	{
		List<string> receipts;
		if (!_receipts.TryGetValue(sku, out receipts))
		{
			receipts = new List<string>();
			_receipts.Add(sku, receipts);
		}
		if (!receipts.Contains(receipt))
		{
			receipts.Add(receipt);
		}
	}

	public void ConsumePurchase(string sku, string receipt)
	{
		List<string> receipts;
		if (_receipts.TryGetValue(sku, out receipts) && receipts.Remove(receipt) && receipts.Count == 0)
		{
			_receipts.Remove(sku);
		}
	}

	public void Save()
	{
		if (_receipts != null)
		{
			PlayerPrefs.SetString(kPurchasesKey, JsonConvert.SerializeObject(_receipts));
			PlayerPrefs.Save();
		}
	}
}
