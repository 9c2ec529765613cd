/*
 * Purchase states as int codes: PURCHASED 0, CANCELED 1, REFUNDED 2.
 */
namespace Ralvoro.Google.Billing
{
    public enum GooglePurchaseState : int { PURCHASED = 0, CANCELED = 1, REFUNDED = 2 };

}
