// Stand-in for the VoxelBusters billing plugin (VoxelBusters.NativePlugins), which can't be had here.
// Its store answers unpaid: a purchase fails, a restore brings back only what was bought, and nothing
// is bought unless a test's own call adds the product id to Billing.purchased.
using System;
using System.Collections.Generic;

namespace VoxelBusters.NativePlugins
{
	public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED }

	public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

	public class BillingProduct
	{
		public string ProductIdentifier { get; set; }
	}

	public class BillingTransaction
	{
		public string ProductIdentifier { get; set; }
		public eBillingTransactionState TransactionState { get; set; }
		public eBillingTransactionVerificationState VerificationState { get; set; }
	}

	public class BillingSettings
	{
		/// <summary>
		/// The product list is fixed to the one id unlimit here; the plugin takes it from its
		/// configured settings.
		/// </summary>
		public BillingProduct[] Products { get; } = { new BillingProduct { ProductIdentifier = "unlimit" } };
	}

	public static class NPSettings
	{
		public static BillingSettings Billing { get; } = new BillingSettings();
	}

	public class Billing
	{
		public static HashSet<string> purchased = new HashSet<string>();
		public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
		public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

		/// <summary>
		/// An empty body: no request reaches a store and no reply follows.
		/// </summary>
		public void RequestForBillingProducts(BillingProduct[] products) { }

		public bool IsProductPurchased(string productIdentifier)
		{
			return purchased.Contains(productIdentifier);
		}

		public void BuyProduct(BillingProduct product)
		{
			bool bought = purchased.Contains(product.ProductIdentifier);
			BillingTransaction transaction = new BillingTransaction
			{
				ProductIdentifier = product.ProductIdentifier,
				TransactionState = bought ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
				VerificationState = bought ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
			};
			if (DidFinishProductPurchaseEvent != null) DidFinishProductPurchaseEvent(transaction);
		}

		public void RestoreCompletedTransactions()
		{
			List<BillingTransaction> restored = new List<BillingTransaction>();
			foreach (string id in purchased)
				restored.Add(new BillingTransaction { ProductIdentifier = id, TransactionState = eBillingTransactionState.RESTORED, VerificationState = eBillingTransactionVerificationState.SUCCESS });
			if (DidFinishRestoringPurchasesEvent != null) DidFinishRestoringPurchasesEvent(restored.ToArray(), null);
		}
	}

	public static class NPBinding
	{
		public static Billing Billing { get; } = new Billing();
	}
}

namespace VoxelBusters.Utility
{
	public static class StringExtensions
	{
		public static string GetPrintableString(this string text)
		{
			return text == null ? "NULL" : text;
		}
	}
}
