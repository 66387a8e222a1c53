// Stand-in for the Google Mobile Ads and Google Play Games SDKs: declarations of the types that the
// game's SDK files name. No behaviour.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public int Width;
        public int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Holds only four codes, valued 0 to 3, while the Play Games plugin's enum has many more and
    /// gives these four other values, so casts from integer codes differ.
    /// </summary>
    public enum CommonStatusCodes
    {
        Success,
        Canceled,
        NetworkError,
        InternalError
    }

    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    // 네임스페이스가 있도록 하는 자리표시
    internal class SavedGamePlaceholder { }
}

namespace GooglePlayGames.OurUtils
{
    // 네임스페이스가 있도록 하는 자리표시
    internal class OurUtilsPlaceholder { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}
