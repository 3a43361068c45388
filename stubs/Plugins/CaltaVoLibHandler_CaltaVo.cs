/*
 * Stands in for the device's share sheet. Nothing is shared: it prints what would be shared, with
 * the share link from the server data where that holds one.
 */
using UnityEngine;

public class CaltaVoLibHandler_CaltaVo : MonoBehaviour
{
    public static CaltaVoLibHandler_CaltaVo Instance;

    void Awake()
    {
        Instance = this;
    }

    public void NativeSharing(NativeShare shareType)
    {
        string link = null;
        if (ServerDataHandler.Instance != null && ServerDataHandler.Instance.BaseData != null)
        {
            Share share = ServerDataHandler.Instance.BaseData.Share;
            switch (shareType)
            {
                case NativeShare.FACEBOOK: link = share.FacebookShare; break;
                case NativeShare.TWITTER: link = share.TwitterShare; break;
                default:
                    link = !string.IsNullOrEmpty(share.FacebookShare) ? share.FacebookShare
                        : !string.IsNullOrEmpty(share.WhatsAppShare) ? share.WhatsAppShare : share.TwitterShare;
                    break;
            }
        }
        Debug.Log("Share sheet: " + shareType + (string.IsNullOrEmpty(link) ? " (no share link)" : " " + link));
    }
}
