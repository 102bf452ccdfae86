/*
 * Records the host of the page the game runs on and turns off the outbound branding links on
 * listed sites. Awake stores the host of Application.absoluteURL in the static DomainName, but
 * only when CheckSiteURL is true and the address parses as an absolute URI. Start then clears
 * CanClick if the URL contains any entry of DomainsToIgnore. The static Clicked methods return
 * early once CanClick is false; otherwise they replace a placeholder game name and open a y8 link
 * that carries DomainName as utm_source. The fields are static, so one instance's Start affects
 * every caller.
 */
using UnityEngine;
using Idnet;

public class BrandingScript : MonoBehaviour
{
    public static string DomainName; //current host name or domain name

    public static string[] DomainsToIgnore = new string[] { "id.net", "dollmania", "y8.com", "pog.com", "gamepost.com", "media2.y8.com", "static2.y8.com" }; //do not put http:// 
    public static string[] DomainsToIgnore2 = new string[] { "id.net", "dollmania", "y8", "pog", "gamepost", "media2.y8", "static2.y8" }; //do not put http:// 
    public static bool CheckSiteURL = true; //PUT TRUE PLS :/
    /// <summary>
    /// Starts true and only CheckDomains sets it false; nothing here sets it back, and the static
    /// value lasts across scenes.
    /// </summary>
    public static bool CanClick = true; //internal use

    public void Awake()
    {
        // Awake runs before Start, so DomainName is set before CheckDomains runs.
        ResolvePageAddress();
        
    }

    public void Start()
    {

        CheckDomains();
        
    }

    public void CheckDomains()
    {
        for (int i = 0; i < DomainsToIgnore.Length; i++)
        {
            if (Application.absoluteURL.Contains(DomainsToIgnore[i]))
            {
                CanClick = false;
            }
        }
    }

    public void ResolvePageAddress()
    {
        if (!CheckSiteURL)
        {
            return;
        }

        // An address that is not an absolute URI (empty outside a browser) sets no DomainName.
        System.Uri uri;
        if (System.Uri.TryCreate(Application.absoluteURL, System.UriKind.Absolute, out uri))
            SetPageAddress(uri.Host);
    }

    public void SetPageAddress(string address)
    {
        DomainName = address;
    }

    public static void ClickedPreLoader()
    {
        if (!CanClick)
        {
            return;
        }

        iSGameNameOk();
        // If DomainName was never set, concatenating null gives an empty utm_source value.
        Application.OpenURL("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_prelogo&utm_campaign=Racing_Red_3D");
    }

    public static void ClickedMoreGames()
    {
        if (!CanClick)
        {
            return;
        }

        iSGameNameOk();
        Application.OpenURL("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_moregames&utm_campaign=Racing_Red_3D");
    }

    public static void ClickedLogo()
    {
        if (!CanClick)
        {
            return;
        }

        iSGameNameOk();
        Application.OpenURL("http://www.y8.com/?utm_source=" + DomainName + "&utm_medium=g_menulogo&utm_campaign=Racing_Red_3D");
    }

    public static void IdnetLink()
    {
        Application.OpenURL("http://www.id.net");
    }

    private static void iSGameNameOk()
    {
        // Replaces the placeholder name "Your_GameName" with "idnet" before a link opens.
        if (I.GameName == "Your_GameName" || string.IsNullOrEmpty("Racing Red 3D"))
        {
            I.GameName = "idnet";
        }

        Debug.Log("Idnet.I.GameNam Racing Red 3D");
    }

   
}
