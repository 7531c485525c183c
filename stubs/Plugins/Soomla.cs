// Stands in for the Soomla store SDK (billing through the app market). It answers unpaid: a purchase is never completed
// (OnMarketPurchaseCancelled is raised for the item), every balance is 0 and a restore finds nothing.
// StoreEvents.RaiseMarketPurchase is for tests only; nothing in the game or the host calls it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name;
		public string Description;
		public string ItemId;

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCategory { }

	public class PurchaseWithMarket
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public static class StoreEvents
	{
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static event Action OnSoomlaStoreInitialized;
		public static event Action<bool> OnRestoreTransactionsFinished;

		/// <summary>For tests only: a completed market purchase of the catalogue item itemId.</summary>
		public static void RaiseMarketPurchase(string itemId, string payload, Dictionary<string, string> extra)
		{
			OnMarketPurchase?.Invoke(SoomlaStore.Find(itemId), payload, extra);
		}

		internal static void MarketPurchaseCancelled(PurchasableVirtualItem pvi) { OnMarketPurchaseCancelled?.Invoke(pvi); }
		internal static void SoomlaStoreInitialized() { OnSoomlaStoreInitialized?.Invoke(); }
		internal static void RestoreTransactionsFinished(bool success) { OnRestoreTransactionsFinished?.Invoke(success); }
	}

	public static class SoomlaStore
	{
		static readonly Dictionary<string, PurchasableVirtualItem> catalogue = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets storeAssets)
		{
			catalogue.Clear();
			foreach (VirtualGood good in storeAssets.GetGoods()) catalogue[good.ItemId] = good;
			foreach (VirtualCurrencyPack pack in storeAssets.GetCurrencyPacks()) catalogue[pack.ItemId] = pack;
			Debug.Log("[Soomla] store initialized, version " + storeAssets.GetVersion() + ", " + catalogue.Count + " items");
			StoreEvents.SoomlaStoreInitialized();
		}

		/// <summary>
		/// Reports success without asking the market, so no purchase is ever restored.
		/// </summary>
		public static void RestoreTransactions()
		{
			Debug.Log("[Soomla] restore transactions: nothing bought");
			StoreEvents.RestoreTransactionsFinished(true);
		}

		internal static PurchasableVirtualItem Find(string itemId)
		{
			PurchasableVirtualItem item;
			catalogue.TryGetValue(itemId, out item);
			return item;
		}
	}

	public static class StoreInventory
	{
		/// <summary>
		/// The market is never contacted and the cancel event is raised at once. An unknown itemId
		/// reaches its handlers as null, where Soomla throws VirtualItemNotFoundException.
		/// </summary>
		public static void BuyItem(string itemId, string payload)
		{
			Debug.Log("[Soomla] buy " + itemId + ": not paid, cancelled");
			StoreEvents.MarketPurchaseCancelled(SoomlaStore.Find(itemId));
		}

		/// <summary>
		/// Always 0, whatever was given or bought, where Soomla keeps a stored balance for each
		/// item.
		/// </summary>
		public static int GetItemBalance(string itemId)
		{
			return 0;
		}
	}
}
