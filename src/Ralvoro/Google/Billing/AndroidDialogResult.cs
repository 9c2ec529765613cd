/*
 * Dialog outcomes as int codes, from YES 0 to CLOSED 5.
 */
namespace Ralvoro.Google.Billing
{
    public enum AndroidDialogResult : int { YES = 0, NO = 1, RATED = 2, REMIND = 3, DECLINED = 4, CLOSED = 5 };        

}
