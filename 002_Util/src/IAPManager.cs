/*
 * Holds one static shared instance and reports, through isLoading, whether it still awaits product
 * data or a purchase.
 */
using UnityEngine;


public class IAPManager : BaseBehaviour
{
    private static IAPManager s_instance = null;

    public static IAPManager instance { get { return s_instance; } }

    /// <summary>
    /// Gives false when no instance exists, before either wait flag is read.
    /// </summary>
    public static bool isLoading { get { return s_instance && 
                (s_instance.m_waitForProductData || s_instance.m_waitForPurchase); } }

    private bool m_waitForProductData;
    private bool m_waitForPurchase;
}
