// Stand-in for the app store's billing service: no store; a purchase is answered with answerPaid.
namespace Billing {
	public static class BillingService {
		/// <summary>
		/// The store's answer to every purchase: false (not paid) unless a test sets it.
		/// </summary>
		public static bool answerPaid;

		public static bool Purchase(string productId) {
			return answerPaid;
		}
	}
}
