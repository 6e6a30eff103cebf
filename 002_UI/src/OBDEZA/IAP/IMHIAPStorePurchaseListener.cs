/*
 * Listener with callbacks for the process, completed and failure stages of a store purchase.
 */
namespace OBDEZA.IAP
{
	public interface IMHIAPStorePurchaseListener
	{
		void OnMHIAPPurchaseProcess();
		void OnMHIAPPurchaseCompleted();
		void OnMHIAPPurchaseFailure();
	}
}
