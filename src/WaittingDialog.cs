/*
 * Show makes one empty GameObject that survives scene loads and does nothing while it exists. Hide
 * destroys it so that Show can make another.
 */
using UnityEngine;

// Stays up while a purchase is pending.
public static class WaittingDialog
{
    private static GameObject sDialog;

    public static void Show()
    {
        if (sDialog != null) return;
        sDialog = new GameObject("WaittingDialog");
        Object.DontDestroyOnLoad(sDialog);
    }

    public static void Hide()
    {
        if (sDialog != null) Object.Destroy(sDialog);
        sDialog = null;
    }
}
