/*
 * Declarations of the third-party SDKs' types that the SDK fragments in src/ (GooglePlayGames/,
 * GoogleMobileAds/, Com/Google/...) name but do not hold. Declarations only, with no behaviour:
 * just enough for those fragments to compile.
 */
using System;

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }

    public class Stats_LoadPlayerStatsResultObject { }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace Facebook.Unity
{
    // The namespace only has to exist for `using Facebook.Unity;`; an empty namespace would not.
    internal static class NamespacePlaceholder { }
}
