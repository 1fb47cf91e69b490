/*
 * Maps each tracked game event to its remote-config keys and reads them through PlatformUtils.
 * Most events pair an FB "_on" key with an FB value key. The "_on" key is read as a boolean by an
 * is...LogEnable method and the value key as an int, and each FB value key has an AdWords
 * counterpart. Getters for the same event pass the same integer as the second argument. Level
 * finish has only an enable key, and the AdWords group defines value keys with no enable switch.
 * Every method is a stateless one-line lookup, so each call goes to PlatformUtils again rather
 * than reusing an earlier result.
 */
using UnityEngine;

public static class RemoteConfigHelper
{
    /// <summary>
    /// The key strings are public constants, so other code can refer to the same key text without
    /// retyping it.
    /// </summary>
    public const string KEY_FB_LOW_LEVEL_LOG_ENABLE = "evt_fb_lfx_on";
    public const string KEY_FB_LOW_LEVEL_VALUE = "evt_fb_lfx";

    public const string KEY_FB_MID_LEVEL_LOG_ENABLE = "evt_fb_lfy_on";
    public const string KEY_FB_MID_LEVEL_VALUE = "evt_fb_lfy";

    public const string KEY_FB_HIGH_LEVEL_LOG_ENABLE = "evt_fb_lfz_on";
    public const string KEY_FB_HIGH_LEVEL_VALUE = "evt_fb_lfz";

    public const string KEY_FB_LTV_LOG_ENABLE = "evt_fb_ltv_on";
    public const string KEY_FB_LTV_VALUE = "evt_fb_ltv";

    /// <summary>
    /// Level finish has a switch but no value key, so isLevelFinishLogEnable is the only method
    /// here that reads it.
    /// </summary>
    public const string KEY_FB_LEVEL_FINISH_LOG_ENABLE = "evt_fb_lfc_on";

    public const string KEY_FB_DOUBLE_AD_LOG_ENABLE = "evt_fb_fvi_on";
    public const string KEY_FB_DOUBLE_AD_VALUE = "evt_fb_fvi";

    public const string KEY_FB_HINT_AD_LOG_ENABLE = "evt_fb_cvi_on";
    public const string KEY_FB_HINT_AD_VALUE = "evt_fb_cvi";

    public const string KEY_FB_LOGIN_LOG_ENABLE = "evt_fb_hsi_on";
    public const string KEY_FB_LOGIN_VALUE = "evt_fb_hsi";
	
	//Adwords
    public const string KEY_ADWORDS_LOW_LEVEL_VALUE = "evt_aw_lfx";
    public const string KEY_ADWORDS_MID_LEVEL_VALUE = "evt_aw_lfy";
    public const string KEY_ADWORDS_HIGH_LEVEL_VALUE = "evt_aw_lfz";
    public const string KEY_ADWORDS_LTV_VALUE = "evt_aw_ltv";
    public const string KEY_ADWORDS_DOUBLE_AD_VALUE = "evt_aw_fvi";
    public const string KEY_ADWORDS_HINT_AD_VALUE = "evt_aw_cvi";
    public const string KEY_ADWORDS_LOGIN_VALUE = "evt_aw_hsi";
	
    /// <summary>
    /// Only the switch is read here; the number for the same event comes from getFBLowLevelValue or
    /// getAdWordsLowLevelValue, and nothing in this class ties the two calls together.
    /// </summary>
    public static bool isLowLevelLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_LOW_LEVEL_LOG_ENABLE);
    }

    /// <summary>
    /// Passes 40 as the second argument, the same number getAdWordsLowLevelValue passes; the mid
    /// getters pass 70 and the high getters 100, so the three tiers' arguments rise in that order.
    /// </summary>
    public static int getFBLowLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_LOW_LEVEL_VALUE, 40);
    }

    public static int getAdWordsLowLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_LOW_LEVEL_VALUE, 40);
    }
	
    public static bool isMidLevelLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_MID_LEVEL_LOG_ENABLE);
    }

    public static int getFBMidLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_MID_LEVEL_VALUE, 70);
    }

    public static int getAdWordsMidLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_MID_LEVEL_VALUE, 70);
    }	

    public static bool isHighLevelLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_HIGH_LEVEL_LOG_ENABLE);
    }

    public static int getFBHighLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_HIGH_LEVEL_VALUE, 100);
    }

    public static int getAdWordsHighLevelValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_HIGH_LEVEL_VALUE, 100);
    }

    public static bool isLTVLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_LTV_LOG_ENABLE);
    }

    /// <summary>
    /// Both LTV getters pass 100, the same number the high-level getters use.
    /// </summary>
    public static int getFBLTVValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_LTV_VALUE, 100);
    }

    public static int getAdWordsLTVValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_LTV_VALUE, 100);
    }

    public static bool isLevelFinishLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_LEVEL_FINISH_LOG_ENABLE);
    }

    public static bool isDoubleAdLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_DOUBLE_AD_LOG_ENABLE);
    }

    /// <summary>
    /// Both double-ad getters pass 7, matching the home-start getters, while the hint-ad getters
    /// pass 4.
    /// </summary>
    public static int getFBDoubleAdLogValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_DOUBLE_AD_VALUE, 7);
    }

    public static int getAdWordsDoubleAdLogValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_DOUBLE_AD_VALUE, 7);
    }

    public static bool isHintAdLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_HINT_AD_LOG_ENABLE);
    }

    public static int getFBHintAdLogValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_HINT_AD_VALUE, 4);
    }

    public static int getAdWordsHintAdLogValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_HINT_AD_VALUE, 4);
    }

    /// <summary>
    /// The home-start methods read the constants named LOGIN, so anyone looking for the home-start
    /// keys must search for those names.
    /// </summary>
    public static bool isHomeStartLogEnable()
    {
        return PlatformUtils.IsFuncEnableByRemoteKey(KEY_FB_LOGIN_LOG_ENABLE);
    }

    public static int getFBHomeStartValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_FB_LOGIN_VALUE, 7);
    }
    public static int getAdWordsHomeStartValue()
    {
        return PlatformUtils.GetValueByRemoteKey(KEY_ADWORDS_LOGIN_VALUE, 7);
    }
}
