using System.Collections.Generic;
using System.Linq;
using MTGPQ.Model;

// The product purchases asked for: queued here, processed one by one by the ProcessProductTransactionState
public class ProductTransactionRepo
{
	private int _nextId = 0;
	private readonly Dictionary<string, ProductTransaction> _transactions = new Dictionary<string, ProductTransaction>();

	public string CreateProductTransaction(Product product, int quantity, string planeswalkerId)
	{
		string id = (_nextId++).ToString();
		_transactions.Add(id, new ProductTransaction(id, product, quantity, planeswalkerId));
		return id;
	}

	public bool GetNextPendingProductTransaction(out ProductTransaction productTransaction)
	{
		productTransaction = _transactions.Values.FirstOrDefault(t => t.IsPending());
		if (productTransaction == null)
		{
			return false;
		}
		productTransaction.SetIsActive();
		return true;
	}

	public bool HasPendingProductTransaction()
	{
		return _transactions.Values.Any(t => t.IsPending());
	}

	public bool IsProductTransactionCompleted(string id)
	{
		return _transactions[id].IsCompleted();
	}

	public bool IsProductTransactionSuccessful(string id)
	{
		return _transactions[id].IsSuccessful();
	}

	public T GetProductTransactionPayload<T>(string id) where T : class
	{
		return _transactions[id].GetPayload<T>();
	}

	// A purchase of a product known by its id, loaded when it is processed
	public string CreateProductTransaction(string productId, int quantity, string planeswalkerId)
	{
		string id = (_nextId++).ToString();
		_transactions.Add(id, new ProductTransaction(id, productId, quantity, planeswalkerId));
		return id;
	}
}
