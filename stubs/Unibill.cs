// Stand-in for Unibill (in-app billing service, not rebuilt): the inventory is read from the
// "unibillInventory.json" text resource and every purchase answers unpaid (onPurchaseFailed, no
// purchase count rises), unless a test marked the item paid with Unibiller.MarkPaidForTest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Unibill
{
	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

	public enum PurchaseFailureReason { UNKNOWN, ITEM_UNAVAILABLE, USER_CANCELLED, BILLER_NOT_READY }
}

namespace Unibill.Impl
{
	/// <summary>Reads the inventory resource: a JSON list of
	/// {"id","name","title","description","price","currency"}; the description starts with the coin count.</summary>
	public static class InventoryReader
	{
		public const string ResourceName = "unibillInventory.json";

		public static PurchasableItem[] Read()
		{
			TextAsset asset = Resources.Load(ResourceName) as TextAsset;
			if (asset == null)
				return null;
			using (JsonDocument doc = JsonDocument.Parse(asset.text))
			{
				return doc.RootElement.EnumerateArray().Select(e => new PurchasableItem(
					e.GetProperty("id").GetString(),
					e.GetProperty("name").GetString(),
					e.GetProperty("title").GetString(),
					e.GetProperty("description").GetString(),
					e.GetProperty("price").GetDecimal(),
					e.GetProperty("currency").GetString())).ToArray();
			}
		}
	}
}

public class PurchasableItem
{
	public string Id { get; private set; }
	public string name { get; private set; }
	public string localizedTitle { get; private set; }
	public string localizedDescription { get; private set; }
	public decimal priceInLocalCurrency { get; private set; }
	public string isoCurrencySymbol { get; private set; }
	public bool AvailableToPurchase { get { return true; } }

	public string localizedPriceString
	{
		get { return priceInLocalCurrency.ToString(CultureInfo.InvariantCulture) + " " + isoCurrencySymbol; }
	}

	public PurchasableItem(string id, string name, string title, string description, decimal price, string currency)
	{
		Id = id;
		this.name = name;
		localizedTitle = title;
		localizedDescription = description;
		priceInLocalCurrency = price;
		isoCurrencySymbol = currency;
	}
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; private set; }
	public string Receipt { get; private set; }

	public PurchaseEvent(PurchasableItem item, string receipt)
	{
		PurchasedItem = item;
		Receipt = receipt;
	}
}

public class PurchaseFailedEvent
{
	public PurchasableItem PurchasedItem { get; private set; }
	public Unibill.PurchaseFailureReason Reason { get; private set; }

	public PurchaseFailedEvent(PurchasableItem item, Unibill.PurchaseFailureReason reason)
	{
		PurchasedItem = item;
		Reason = reason;
	}
}

public static class Unibiller
{
	// The game subscribes to events this stand-in never raises.
#pragma warning disable CS0067, CS0414
	public static event Action<Unibill.UnibillState> onBillerReady;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<bool> onTransactionsRestored;

	public static bool Initialised { get; private set; }
	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	private static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();
	private static readonly HashSet<string> paidForTest = new HashSet<string>();

	/// <summary>Loads the inventory and reports ready (CRITICAL_ERROR without the resource).</summary>
	public static void Initialise()
	{
		PurchasableItem[] items = Unibill.Impl.InventoryReader.Read();
		Initialised = items != null;
		AllPurchasableItems = items ?? new PurchasableItem[0];
		if (onBillerReady != null)
			onBillerReady(Initialised ? Unibill.UnibillState.SUCCESS : Unibill.UnibillState.CRITICAL_ERROR);
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return purchaseCounts.TryGetValue(item.Id, out count) ? count : 0;
	}

	/// <summary>Coins are not a Unibill virtual currency in this game's inventory: always 0.</summary>
	public static decimal GetCurrencyBalance(string currencyId)
	{
		return 0;
	}

	/// <summary>The billing service answers unpaid: onPurchaseFailed is raised. An item marked with
	/// MarkPaidForTest completes instead, once.</summary>
	public static void initiatePurchase(PurchasableItem item, string developerPayload = "")
	{
		Debug.Log("Unibiller.initiatePurchase " + item.Id);
		if (paidForTest.Remove(item.Id))
		{
			purchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
			if (onPurchaseCompleteEvent != null)
				onPurchaseCompleteEvent(new PurchaseEvent(item, "test-receipt-" + item.Id));
		}
		else if (onPurchaseFailed != null)
			onPurchaseFailed(new PurchaseFailedEvent(item, Unibill.PurchaseFailureReason.USER_CANCELLED));
	}

	/// <summary>Test hook: the next initiatePurchase of this item id completes as paid.</summary>
	public static void MarkPaidForTest(string id)
	{
		paidForTest.Add(id);
	}

	/// <summary>Test hook: forgets initialisation, handlers, counts and marks.</summary>
	public static void ResetForTest()
	{
		Initialised = false;
		AllPurchasableItems = new PurchasableItem[0];
		purchaseCounts.Clear();
		paidForTest.Clear();
		onBillerReady = null;
		onPurchaseCompleteEvent = null;
		onPurchaseFailed = null;
		onPurchaseDeferred = null;
		onTransactionsRestored = null;
	}
}
