/// <summary>
/// The store and sign-in services of the phone's platform (Google Play billing, Facebook login).
/// Stand-in: there is no platform store here, so billing is never set up
/// (isGooglePlaySetupSuccess stays false), a purchase is never paid and nothing is ever granted
/// through it; a sign-in request is answered as not signed in.
/// </summary>
public class PlatformSDKManager : Singleton<PlatformSDKManager>
{
    public static bool isGooglePlaySetupSuccess = false;

    /// <summary>
    /// Starts buying productId. Answered unpaid: nothing is bought and nothing is granted.
    /// </summary>
    public void StartPurchaseFlow(string productId, int goodType, int configId, int index)
    {
        Debuger.Log("purchase " + productId + ": no store, not paid");
    }

    /// <summary>
    /// Finishes purchases left open by an earlier run: there are none.
    /// </summary>
    public void StartContinuePurchaseFlow()
    {
    }

    /// <summary>
    /// Facebook sign-in: answered as not signed in.
    /// </summary>
    public void CallFBLogin()
    {
        Debuger.Log("Facebook login: not signed in");
    }
}
