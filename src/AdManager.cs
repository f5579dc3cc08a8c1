using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the banner ad unless No Ads was bought.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager Instance;

    [SerializeField]
    private string bannerPlacementId = "banner";

    void Awake()
    {
        Instance = this;
    }

    public void ShowBanner()
    {
        if (!ControlTowerScript.controlTowerScript.NoAds)
        {
            Advertisement.Banner.Show(bannerPlacementId);
        }
    }
}
