// Stand-in for the app store's billing (not the real store): nothing can be paid here, so every purchase is answered
// unpaid, unless a test has called Pay() for the next one.
public static class app_store
{
    static bool pay_next;

    public static void Pay() { pay_next = true; }

    /// <summary>Asks the store to sell the product; true once it is paid.</summary>
    public static bool buy(string product)
    {
        bool paid = pay_next;
        pay_next = false;
        UnityEngine.Debug.Log("app store: " + product + (paid ? " paid" : " not paid"));
        return paid;
    }
}
