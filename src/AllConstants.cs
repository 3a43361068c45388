/*
 * Defines the game's shared data shapes. Serializable structs hold special offers, discounts,
 * share links, share and rate popups, promo codes and version strings. Enums name banner options,
 * game states, themes, movement, failure causes and dialog types. The structs carry only fields,
 * no logic, and are marked Serializable so Unity can show and store them. AllThemes and WorldOrder
 * choose which world half WorldSetSpawner moves.
 */
using System.Collections.Generic;
using UnityEngine;

// Special Offer, GameDiscount, MoreGame
// Share
// Ads
#region LevelFailSpecialOffer
[System.Serializable]
public struct LevelFailSpecialOffer
{
    public bool isAvailable;
    public string offerText;
}
#endregion LevelFailSpecialOffer

#region MenuSpecialOffer

[System.Serializable]
public struct MenuSpecialOffer
{
    public bool isAvailable;
    public string offerText;
}
#endregion // MenuSpecialOffer

#region Shop Special offer
[System.Serializable]
public struct ShopSpecialOffer
{
    public bool isAvailable;
    public string offerText;
}
#endregion // Shop Special offer

[System.Serializable]
public struct SpecialOffers
{
    public MenuSpecialOffer MenuSpecialOffer;
    public LevelFailSpecialOffer LevelFailSpecialOffer;
    public ShopSpecialOffer ShopSpecialOffer;
}

/// <summary>
/// Groups SetOf3 and SetOf1, each an availability flag with its text. Discount below has the same
/// fields but is a separate type.
/// </summary>
[System.Serializable]
public struct GameDiscount
{
    public SetOf3 SetOf3;
    public SetOf1 SetOf1;
}

[System.Serializable]
public struct Discount
{
    public bool isAvailable;
    public string DisCountText;
}
[System.Serializable]
public struct SetOf3
{
    public bool isAvailable;
    public string DisCountText;
}
[System.Serializable]
public struct SetOf1
{
    public bool isAvailable;
    public string DisCountText;
}
[System.Serializable]
public struct MiniMoreGames
{
    public string folderLocation;
    public List<string> miniGamesPkg;
}
[System.Serializable]
public struct ExitPage
{
    public string Landscape_Link;
    public string Portrait_Link;
}

/// <summary>
/// Share
/// </summary>
[System.Serializable]
public struct Share
{
    public string FacebookShare;
    public string WhatsAppShare;
    public string TwitterShare;
}
[System.Serializable]
public struct SharePopUp
{
    /// <summary>
    /// Holds the level numbers at which the popup applies, its message and a coin amount.
    /// </summary>
    public List<int> levelNumbers;
    public string message;
    public int Coins;
}
[System.Serializable]
public struct Promo
{
    public bool isEnabled;
    public int PromoCoins;
    public string PromoCode;
}

#region Enums
public enum RequestPage
{
    Menu_Page, Game_Page
}
/// <summary>
/// Values are set explicitly, starting at 1. Any use of TABLET_BANNER raises an obsolete warning
/// with the given message.
/// </summary>
public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    [System.Obsolete("Use BANNER, LARGE_BANNER or RECTANGLE_BANNER instead.")]
    TABLET_BANNER = 4,
    SMART_BANNER = 5
}

public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
public enum ColliderStatus
{
    Cage,
    GiftBox
}

public enum ColliderType
{
    First,
    Second
}

/// <summary>
/// WorldSetSpawner has one branch for each member here. A theme added without a matching branch
/// gets no leapfrogging.
/// </summary>
public enum AllThemes
{
    TempleTheme,
    WaterFallTheme,
    ForestTheme
}

public enum MovingPath
{
    MoveForward,
    MoveBack,
    MoveLeft,
    MoveRight
}

public enum SelectTurning
{
    TurnFront,
    TurnLeft,
    TurnRight,
    TurnBack
}

/// <summary>
/// Members take implicit values from 0 in this order. Unity stores serialized enum fields as
/// integers, so inserting a member shifts every saved value after it.
/// </summary>
public enum GameStatus
{
    Menu,
    GamePlay,
    LevelFail,
    PreLevelFail,
    Celebrataion,
    CharacterUnlock,
    Pause,
    FreeGift,
    InGameShopPage,
    VersusModeResults,
    TreasureBoxCollection,
    VersusModeExitPage,
    MultiplayerInfo,
}

public enum ThemeType
{
    BasicTheme,
    IntermediateTheme,
    ExpertTheme,
    TwoColumnThemeEasyMode,
    TwoColumnTheme,
    VersusTheme
}

public enum FailType
{
    ExplodeBomb,
    Cage,
    WoodenCage,
    Hammer,
    SpikeBall,
    Trap,
    FireBall,
    Prison,
    Statue,
    SawBlade,
    RollingBall,
    UpperHook,
    FireWheel,
    Cyclone,
    Thunder,
    WoodenLog,
    Boomerang,
    EarthQuake,
    Rock,
    StickyGlue,
    RopeHanging,
}

public enum OSNotificationPermission
{
    NotDetermined,
    Denied,
    Authorized
}

public enum ThemeSet
{
    FirstHalfSet,
    SecondHalfSet
}

/// <summary>
/// Tells WorldSetSpawner which half its trigger anchors: First moves set 2 ahead, Second moves set
/// 1 ahead.
/// </summary>
public enum WorldOrder
{
    First,
    Second
}

public enum NativeDialogType
{
    EXITPAGE,
    PROMOPAGE,
    SHAREPOPUP,
    RATEPOPUP,
    UPDATEPOPUP,
    NONE
}
public enum NativeShare
{
    FACEBOOK,
    TWITTER,
    WHATSAPP,
    INSTAGRAM,
    COMMON
}
public enum GamePlayUnlockingCharIndex
{
    CharFourth = 3
}

/// <summary>
/// Character indexes with a power-up against a fail type; index 12 has one too and is named by its
/// number.
/// </summary>
public enum PowerUpChars
{
    Horia,
    Fzzer,
    ViviMoose,
    Bing,
    Ehmilutch,
    Reeman,
    Kmarut,
    Strachi,
    ChoCho,
    Bebins,
    BulBul,
    Sunny,
    Evee = 13,
    GymBoi,
    SmileBoy,
    Chakacha,
    Miss_G_Man,
    Roli,
    SmileGirl,
    Feyo
}
#endregion Enums

/// <summary>
/// Holds one version string per CPU architecture, armv7 and x86.
/// </summary>
[System.Serializable]
public struct Version
{
    public string armv7;
    public string x86;
}
[System.Serializable]
public struct RatePopUp
{
    public List<int> levelNumbers;
    public string message;
    public int Coins;
}
