/*
 * Turns a list of id/value string pairs into typed settings on the shared config context, and
 * defines serializable shapes for the JSON payloads some of those values carry. ValueConfig.Parse
 * walks the list once. For each id it recognises, it converts the value text to an int or a list,
 * or keeps it as a string, then calls the matching Replace method on
 * Contexts.sharedInstance.config. ResultInterAdConfigModel and LoginRewardConfigModel are the
 * element types decoded from JSON array values. The remaining models are plain records whose
 * ToString yields JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sources.Models;

namespace Sources.Models.Config {
    /// <summary>
    /// One configuration row. The id selects which setting Parse updates, and value holds its text:
    /// a number, a plain string such as a URL or description, or a JSON array, depending on the id.
    /// Parse never reads remark.
    /// </summary>
    [Serializable]
    public class ValueConfigModel {
        public string remark;
        public string id;
        public string value;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
    
    public class ValueConfig {
        /// <summary>
        /// Applies rows in list order, so if an id appears twice, the later row's value is the one
        /// left in the config. Ids that match no branch are skipped without error. Convert.ToInt32
        /// returns 0 for a null string and throws FormatException or OverflowException for
        /// non-numeric or out-of-range text, which stops the loop with the later rows unapplied.
        /// </summary>
        public static void Parse(List<ValueConfigModel> valueConfigs) {

            foreach (var valueConfig in valueConfigs) {
                if (valueConfig.id == "OriginalCoin") {
                    Contexts.sharedInstance.config.ReplaceOriginalCoin(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "MaxEnerge") {
                    Contexts.sharedInstance.config.ReplaceMaxEnergy(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "EnergeRecoverTime") {
                    Contexts.sharedInstance.config.ReplaceEnergyRecoverTime(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "CoinAdMaxTimes") {
                    Contexts.sharedInstance.config.ReplaceCoinAdMaxTimes(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "CoinAdRecoverTime") {
                    Contexts.sharedInstance.config.ReplaceCoinAdRecoverTime(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "EnergeAdMaxTimes") {
                    Contexts.sharedInstance.config.ReplaceEnergyAdMaxTimes(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "EnergeAdRecoverTime") {
                    Contexts.sharedInstance.config.ReplaceEnergyAdRecoverTime(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "UserTermsUrl") {
                    Contexts.sharedInstance.config.ReplaceUserTerms(valueConfig.value);
                }
                else if (valueConfig.id == "AddCoinByWatchAd") {
                    Contexts.sharedInstance.config.ReplaceAddCoinByWatchAd(JsonUtils.ArrayFromJson<int>(valueConfig.value).ToList());
                }
                else if (valueConfig.id == "AddEnergeByWatchAd") {
                    Contexts.sharedInstance.config.ReplaceAddEnergyByWatchAd(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "AddLifeByWatchAd") {
                    Contexts.sharedInstance.config.ReplaceAddLifeByWatchAd(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "MaxRevivalTimes") {
                    Contexts.sharedInstance.config.ReplaceRevivalTimes(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "ObtainCoinPerStar") {
                    Contexts.sharedInstance.config.ReplaceObtainCoinPerStar(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "ObtainCoinResultAd") {
                    Contexts.sharedInstance.config.ReplaceObtainCoinResultAd(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "PlayResultInterInterval") {
                    // This value is a JSON array of ResultInterAdConfigModel objects, each with
                    // its own regDay and interval.
                    Contexts.sharedInstance.config.ReplaceResultInterInterval(JsonUtils.ArrayFromJson<ResultInterAdConfigModel>(valueConfig.value).ToList());
                }
                else if (valueConfig.id == "AddLifeAdStartIndex") {
                    Contexts.sharedInstance.config.ReplaceAddLifeAdStartIndex(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "LoginReward") {
                    var modelArray = JsonUtils.ArrayFromJson<LoginRewardConfigModel>(valueConfig.value);
                    // When decoding yields null, the existing LoginReward list is left as it was
                    // rather than replaced.
                    if (modelArray != null) {
                        Contexts.sharedInstance.config.ReplaceLoginReward(modelArray.ToList());
                    }
                }
                else if (valueConfig.id == "ResultAdCoin") {
                    Contexts.sharedInstance.config.ReplaceResultAdCoin(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "PlayResultInterPlayTimes") {
                    Contexts.sharedInstance.config.ReplaceResultInterPlayTimes(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "VipFreeEnergyTime") {
                    Contexts.sharedInstance.config.ReplaceVipFreeEnergyTime(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "VipPrivacyPolicyUrl") {
                    Contexts.sharedInstance.config.ReplaceVipPrivacyPolicyUrl(valueConfig.value);
                }
                else if (valueConfig.id == "VipDescription") {
                    Contexts.sharedInstance.config.ReplaceVipDescription(valueConfig.value);
                }
                else if (valueConfig.id == "VipDailyCoin") {
                    Contexts.sharedInstance.config.ReplaceVipDailyCoin(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "DailyCoin") {
                    Contexts.sharedInstance.config.ReplaceDailyCoin(Convert.ToInt32(valueConfig.value));
                }
                else if (valueConfig.id == "VipCoinAddition") {
                    Contexts.sharedInstance.config.ReplaceVipCoinAddition(Convert.ToInt32(valueConfig.value));
                }
            }
        }
    }

    /// <summary>
    /// Element type decoded by Parse from the PlayResultInterInterval value.
    /// </summary>
    [Serializable]
    public class ResultInterAdConfigModel {
        public int regDay;
        public int interval;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    /// <summary>
    /// Element type decoded by Parse from the LoginReward value, pairing an int coin amount with a
    /// float rate.
    /// </summary>
    [Serializable]
    public class LoginRewardConfigModel {
        public int coin;
        public float rate;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    /// <summary>
    /// Serializable row keyed by TID with seven further string fields. Parse does not use it.
    /// </summary>
    [Serializable]
    public class LanguageMusicModel {
        public string TID;
        public string EN;
        public string TW;
        public string PT;
        public string KO;
        public string JA;
        public string CN;
        public string ES;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    /// <summary>
    /// Serializable record of a uid, a display name, an int sex code and an avata string. Parse
    /// does not use it.
    /// </summary>
    [Serializable]
    public class RobotModel {
        public string uid;
        public string name;
        public int sex;
        public string avata;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
