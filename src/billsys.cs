using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

/// <summary>
/// Menu-screen counterpart of billingame. It uses the same product and the same prefs keys, but
/// unlocking shows a button through menucamera instead of removing an object.
/// </summary>
public class billsys : MonoBehaviour 
{
    [SerializeField]
    private           BillingProduct[]                  m_products;
    private           bool                              m_productRequestFinished;

	private           BillingProduct                    _product;
    public GameObject menucamera;

    void Start()
    {
        //billing item check
        m_products= NPSettings.Billing.Products;
        // Product details arrive later. buybtnpress depends on m_products being assigned on the
        // line above, so calling it before Start throws.
        NPBinding.Billing.RequestForBillingProducts(m_products);
        m_productRequestFinished = false;

        //restore purchase
        RestoreCompletedTransactions();

        // The purchase and restore handlers below act only while "device" holds "and".
        PlayerPrefs.SetString("device", "and");
    }
    
    public void buybtnpress()
    {
        // Always sells index 0, so an empty product list in NPSettings makes this throw.
        _product = m_products[0];
        BuyItem(_product);
    }

    public void RequestBillingProducts()
    {
        NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products); 
    }

    public void BuyItem(BillingProduct _product)
    {
        // An owned product is unlocked with no new store purchase. Otherwise the result comes back
        // through OnDidFinishTransaction.
        if (NPBinding.Billing.IsProductPurchased(_product.ProductIdentifier))
        {
            // SendMessage expects a "showccvbtn" receiver on menucamera; without one Unity logs an
            // error.
            menucamera.SendMessage("showccvbtn");
            PlayerPrefs.SetString("purchase", "true"); //purchase data save
            return;
        }

        // make purchase
        NPBinding.Billing.BuyProduct(_product);
    }


	/// <summary> Raises the did finish transaction event.
	/// <para/>Called when transaction gets finished either as success or as failure.
	/// </summary>
    /// <param name="_transaction">Information about finished transaction.</param>
	private void OnDidFinishTransaction(BillingTransaction _transaction)
	{			
        // Only verified, newly purchased transactions unlock. Other outcomes leave the menu as it
        // is.
        if(_transaction != null && _transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == eBillingTransactionState.PURCHASED)
		{
            Debug.Log(_transaction.ProductIdentifier);
            if (_transaction.ProductIdentifier == NPSettings.Billing.Products[0].ProductIdentifier)
            {
                if (PlayerPrefs.GetString("device") == "and")
                {
					menucamera.SendMessage("showccvbtn");
					PlayerPrefs.SetString("purchase", "true");
                }
            	Debug.Log("Buy now!!!");
            }
				
		}
	}
    //restore transactions start
    private void RestoreCompletedTransactions()
    {
        NPBinding.Billing.RestoreCompletedTransactions();
    }

    /// <summary> Raises the did product restore finish event. 
    /// <para/>We use this delegate to update the information about purchases on Restore purchase complete. An array will be returned describing all the transactions. In case of any failures, returned array is null and description of error will be provided.
    /// </summary>
    /// <param name="_transactions">Information about all transactions received while calling `RestoreCompletedTransactions` method.</param>
    /// <param name="_error">Description of error if occured.</param>
    private void OnDidFinishRestoringPurchases(BillingTransaction[] _transactions, string _error)
    {
        Debug.Log(string.Format("Received restore purchases response. Error = {0}.", _error.GetPrintableString()));

        // Check transaction object, it will be null if error occurred 
        if (_transactions != null)
        {
            Debug.Log(string.Format("Count of transaction information received = {0}.", _transactions.Length));
            foreach (var _transaction in _transactions)
            {     
            	if(_transaction.ProductIdentifier == NPSettings.Billing.Products[0].ProductIdentifier)
                {
                	if (PlayerPrefs.GetString("device") == "and")
                	{
	 					PlayerPrefs.SetString("purchase_re", "false"); //restore purchase false
			    	}
            	}
                else{
                	// Unlike here, this restore branch only writes prefs and does not message
                	// menucamera.
                	if (PlayerPrefs.GetString("device") == "and" && IsConfirmedTransaction(_transaction))
                	{
	 					PlayerPrefs.SetString("purchase_re", "true"); //restore purchase true
	 					PlayerPrefs.SetString("purchase", "true"); //purchase data save
			    	}
                }
            }
        }
    }

    /// <summary>
    /// A RESTORED state counts here as well as PURCHASED.
    /// </summary>
    private bool IsConfirmedTransaction(BillingTransaction _transaction)
    {
        return _transaction != null
            && _transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS
            && (_transaction.TransactionState == eBillingTransactionState.PURCHASED || _transaction.TransactionState == eBillingTransactionState.RESTORED);
    }

    private void OnEnable()
    {
        // These events are static. Pairing these lines with the removals in OnDisable avoids
        // callbacks into a destroyed object and duplicate handling.
        Billing.DidFinishRestoringPurchasesEvent += OnDidFinishRestoringPurchases;
        Billing.DidFinishProductPurchaseEvent += OnDidFinishTransaction;
    }

    private void OnDisable()
    {
        Billing.DidFinishRestoringPurchasesEvent -= OnDidFinishRestoringPurchases;
        Billing.DidFinishProductPurchaseEvent -= OnDidFinishTransaction;
    }
}
