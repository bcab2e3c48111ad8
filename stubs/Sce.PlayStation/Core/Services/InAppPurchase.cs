// Stand-in for the console SDK: a billing stand-in that answers unpaid.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Services
{
	public class InAppPurchaseProduct
	{
		string m_sLabel;
		internal bool TicketValid;
		internal string ProductPrice;

		internal InAppPurchaseProduct(string sLabel)
		{
			m_sLabel = sLabel;
		}

		public string Label { get { return m_sLabel; } }
		public bool IsTicketValid { get { return TicketValid; } }
		// Plain "$1.99" form; null until product info has been fetched for this product.
		public string Price { get { return ProductPrice; } }
	}

	public class InAppPurchaseProductList
	{
		List<InAppPurchaseProduct> m_apProducts = new List<InAppPurchaseProduct>();

		internal InAppPurchaseProductList(string[] asLabels)
		{
			foreach (string sLabel in asLabels)
				m_apProducts.Add(new InAppPurchaseProduct(sLabel));
		}

		public InAppPurchaseProduct this[int i] { get { return m_apProducts[i]; } }

		internal InAppPurchaseProduct Find(string sLabel)
		{
			return m_apProducts.Find(p => p.Label == sLabel);
		}
	}

	// Each request (GetTicketInfo, GetProductInfo, Purchase) is answered on the frame after the
	// one it was made on (frames as the input script counts them: each SwapBuffers is a frame).
	// Tickets are never valid and purchases end Canceled, unless a test has called TestMarkBought.
	public class InAppPurchaseDialog : IDisposable
	{
		// The application's products, in store order: product1 is the first level pack, product2
		// the second.
		static readonly string[] s_asCatalogue = { "product1", "product2" };
		const string PRICE = "$1.99";

		static HashSet<string> s_pBought = new HashSet<string>();

		InAppPurchaseProductList m_pList = new InAppPurchaseProductList(s_asCatalogue);
		long m_nTicketFrame = long.MaxValue;
		long m_nProductFrame = long.MaxValue;
		long m_nPurchaseFrame = long.MaxValue;
		string[] m_asAsked;
		string m_sPurchase;

		public InAppPurchaseDialog()
		{
		}

		// For tests only: marks a product as bought for this process, so its ticket comes back
		// valid and its purchase comes back OK. Nothing else in the stand-in calls it.
		public static void TestMarkBought(string productLabel)
		{
			s_pBought.Add(productLabel);
		}

		public InAppPurchaseProductList ProductList { get { return m_pList; } }

		public bool IsTicketInfoComplete
		{
			get
			{
				if (InputScript.Frame <= m_nTicketFrame)
					return false;
				for (int i = 0; i < s_asCatalogue.Length; i++)
					m_pList[i].TicketValid = s_pBought.Contains(m_pList[i].Label);
				return true;
			}
		}

		public bool IsProductInfoComplete
		{
			get
			{
				if (InputScript.Frame <= m_nProductFrame)
					return false;
				foreach (string sLabel in m_asAsked)
				{
					InAppPurchaseProduct pProduct = m_pList.Find(sLabel);
					if (pProduct != null)
						pProduct.ProductPrice = PRICE;
				}
				return true;
			}
		}

		public CommonDialogState State
		{
			get
			{
				if (m_sPurchase == null)
					return CommonDialogState.None;
				return InputScript.Frame > m_nPurchaseFrame ? CommonDialogState.Finished : CommonDialogState.Running;
			}
		}

		public CommonDialogResult Result
		{
			get
			{
				if (State != CommonDialogState.Finished || !s_pBought.Contains(m_sPurchase))
					return CommonDialogResult.Canceled;
				InAppPurchaseProduct pProduct = m_pList.Find(m_sPurchase);
				if (pProduct != null)
					pProduct.TicketValid = true;
				return CommonDialogResult.OK;
			}
		}

		public void GetTicketInfo()
		{
			m_nTicketFrame = InputScript.Frame;
		}

		public void GetProductInfo(string[] labels)
		{
			m_asAsked = labels;
			m_nProductFrame = InputScript.Frame;
		}

		public void Purchase(string label)
		{
			m_sPurchase = label;
			m_nPurchaseFrame = InputScript.Frame;
		}

		public void Dispose()
		{
		}
	}
}
