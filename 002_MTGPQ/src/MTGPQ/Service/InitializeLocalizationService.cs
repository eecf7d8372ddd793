/*
 * Works out a locale code from the device language, keeps the matching TextMesh Pro font while
 * unloading the others, and loads the localization data into the localization library.
 * InitializeLocalization is a coroutine that yields service statuses. It tries the asset bundle
 * first and writes its bytes to a persistent file. Without a bundle, it copies the packaged file
 * from streaming assets instead. It then has LocalizationHelper parse that persistent file for the
 * chosen locale. Only after loading does it register dynamic tags and parameters. The tag
 * callbacks expand inline markup such as <key=N>, <card=N> and <url=N> into localized text or
 * TextMesh Pro link markup.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lorrorio.Unity.AssetBundleManager;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.AssetBundleManager.Promises;
using Lorrorio.Localization;
using UnityEngine;
using TMPro;
using Solmevio.Utils;
using Opencoding.Console;

namespace MTGPQ.Service
{
    /// <summary>
    /// InitializeLocalizationService
    /// </summary>
    public class InitializeLocalizationService : MonoBehaviour, IService
    {
        /// <summary>
        /// The same name is used for the file written from the bundle, for the copy from streaming
        /// assets and for the file the helper loads, so all three refer to one file.
        /// </summary>
        private const string persistentDataFileName = "Localization.hiberloc";

        public string m_sForceLanguage;

        /// <summary>
        /// Font Data
        /// </summary>
        [SerializeField]
        private TMP_FontAsset _japaneseFont;

        /// <summary>
        /// Font Data
        /// </summary>
        [SerializeField]
        private TMP_FontAsset _koreanFont;

        /// <summary>
        /// Font Data
        /// </summary>
        [SerializeField]
        private TMP_FontAsset _russianFont;

        /// <summary>
        /// Font Data
        /// </summary>
        [SerializeField]
        private TMP_FontAsset _chineseTraditionalFont;

        /// <summary>
        /// Font Data
        /// </summary>
        [SerializeField]
        private TMP_FontAsset _chineseSimplifiedFont;

        /// <summary>
        /// Unload the font assets to free as much memory as possible, as the fonts are quite heavy
        /// </summary>
        private void UnloadUnusedFont()
        {
            // Each call goes through the ref overload, which nulls the field, so calling this
            // twice is harmless.
            UnloadUnusedFont(ref _japaneseFont);
            UnloadUnusedFont(ref _koreanFont);
            UnloadUnusedFont(ref _russianFont);
            UnloadUnusedFont(ref _chineseTraditionalFont);
            UnloadUnusedFont(ref _chineseSimplifiedFont);
        }

        private void UnloadUnusedFont(ref TMP_FontAsset font)
        {
            // Fonts already released are null and are skipped. Clearing the field means
            // GetSpecialFont later returns null for an unloaded font rather than the released
            // asset.
            if (font != null)
            {
                Resources.UnloadAsset(font);
                font = null;
            }
        }

        /// <summary>
        /// Is Asian
        /// </summary>
        /// <returns></returns>
        public bool IsAsian()
        {
            // Checks the raw system language, independently of which languages GetLocalCode
            // actually maps.
            return (UnityEngine.Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                    UnityEngine.Application.systemLanguage == SystemLanguage.ChineseTraditional ||
                    UnityEngine.Application.systemLanguage == SystemLanguage.Chinese ||
                    UnityEngine.Application.systemLanguage == SystemLanguage.Korean ||
                    UnityEngine.Application.systemLanguage == SystemLanguage.Japanese);
        }

        /// <summary>
        /// Gets The Local Code
        /// </summary>
        /// <returns>Local Code</returns>
        public string GetLocalCode()
        {
            string sLocal = GetLocalCode(UnityEngine.Application.systemLanguage);
            return sLocal;
        }

        /// <summary>
        /// Gets The Local Code
        /// </summary>
        /// <returns>Local Code</returns>
        public static string GetLocalCode(SystemLanguage eLanguage)
        {
            // Languages outside IsValidSystemLanguage's list return "en-us" here before reaching
            // the switch. For example, Korean yields "en-us", and so do Russian, Italian and every
            // Chinese variant.
            if(!IsValidSystemLanguage(eLanguage))
            {
                return "en-us";
            }
            string sLocal = "en-us";

            switch (eLanguage)
            {
                case SystemLanguage.French:
                        sLocal = "fr-fr";
                        break;
                case SystemLanguage.Japanese:
                        sLocal = "ja-jp";
                        break;
                case SystemLanguage.Korean:
                        sLocal = "ko-kr";
                        break;
                case SystemLanguage.Spanish:
                        sLocal = "es-es";
                        break;
                case SystemLanguage.Portuguese:
                        sLocal = "pt-br";
                        break;
                case SystemLanguage.Russian:
                        sLocal = "ru-ru";
                        break;
                case SystemLanguage.Italian:
                        sLocal = "it-it";
                        break;
                case SystemLanguage.ChineseSimplified:
                        sLocal = "zh-cn";
                        break;
                case SystemLanguage.ChineseTraditional:
                        sLocal = "zh-hk";
                        break;
                case SystemLanguage.Chinese:
                        // The generic Chinese value is refined from the native preferred-language
                        // string, lower-cased. For example, "zh-Hant-TW" contains "hant" and gives
                        // "zh-hk", while "zh-Hans-CN" gives "zh-cn".
                        string lowerLang = NativeBridge.GetPreferredLanguage().ToLower();
                        if (lowerLang.Contains("hant") || lowerLang.Contains("hk"))
                            sLocal = "zh-hk";
                        else
                            sLocal = "zh-cn";
                        break;
                case SystemLanguage.German:
                        sLocal = "de-de";
                        break;
                // Any unlisted language, English included, keeps the initial "en-us".
                default:
                    break;
            }

            return sLocal;
        }

        /// <summary>
        /// Is Valid Localization Language
        /// </summary>
        /// <returns><c>true</c> if the language is supported, <c>false</c> otherwise.</returns>
        public static bool IsValidSystemLanguage(SystemLanguage eLanguage)
        {
            // Only these six languages count as supported; every other value makes GetLocalCode
            // fall back to "en-us".
            switch (eLanguage)
            {
                case SystemLanguage.French:
                case SystemLanguage.German:
                case SystemLanguage.English:
                case SystemLanguage.Japanese:
                case SystemLanguage.Portuguese:
                case SystemLanguage.Spanish:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// TextMesh Font Assigner
        /// </summary>
        /// <returns></returns>
        public TMP_FontAsset GetSpecialFont()
        {
            // Locale codes are compared as exact lower-case strings produced by GetLocalCode.
            string locale = this.GetLocalCode();
            // Each branch unloads the four other fonts and returns the one it keeps. Because the
            // unloaded fields stay null, a later call that resolves to a different locale gets
            // null.
            if (locale == "ja-jp")
            {
                UnloadUnusedFont(ref _koreanFont);
                UnloadUnusedFont(ref _russianFont);
                UnloadUnusedFont(ref _chineseTraditionalFont);
                UnloadUnusedFont(ref _chineseSimplifiedFont);
                return _japaneseFont;
            }
            else if (locale == "ko-kr")
            {
                UnloadUnusedFont(ref _japaneseFont);
                UnloadUnusedFont(ref _russianFont);
                UnloadUnusedFont(ref _chineseTraditionalFont);
                UnloadUnusedFont(ref _chineseSimplifiedFont);
                return _koreanFont;
            }
            else if (locale == "ru-ru")
            {
                UnloadUnusedFont(ref _japaneseFont);
                UnloadUnusedFont(ref _koreanFont);
                UnloadUnusedFont(ref _chineseTraditionalFont);
                UnloadUnusedFont(ref _chineseSimplifiedFont);
                return _russianFont;
            }
            else if (locale == "zh-cn")
            {
                UnloadUnusedFont(ref _japaneseFont);
                UnloadUnusedFont(ref _koreanFont);
                UnloadUnusedFont(ref _russianFont);
                UnloadUnusedFont(ref _chineseTraditionalFont);
                return _chineseSimplifiedFont;
            }
            else if (locale == "zh-hk")
            {
                UnloadUnusedFont(ref _japaneseFont);
                UnloadUnusedFont(ref _koreanFont);
                UnloadUnusedFont(ref _russianFont);
                UnloadUnusedFont(ref _chineseSimplifiedFont);
                return _chineseTraditionalFont;
            }

            // Locales without a special font, such as "en-us" or "fr-fr", unload all five fonts
            // and return null.
            UnloadUnusedFont();
            return null;
        }

        /// <summary>
        /// Initialize Locale ⇒ Download|Load|Parse|Set Datas
        /// </summary>
        /// <param name="allowLocal"></param>
        /// <returns></returns>
        public IEnumerator<IServiceRequestStatus> InitializeLocalization(bool allowLocal, bool forceLocal = false)
        {
            AssetBundleManager assetBundleManager = ApplicationContextProxy.AssetBundleManager;

            //
            // Load Localiztion from Asset Bundle
            //
            TextAsset asset = null;
            bool reloadLocalization = false;

            // The bundle is skipped when the manager is not initialized or when forceLocal asks
            // for the packaged data.
            if (assetBundleManager.IsInitialized && forceLocal == false)
            {
                // Get Ressource From Asset Bundle
                GenericPromise<TextAsset> loadTextAssetPromise = assetBundleManager.LoadAsset<TextAsset>("staticdata/localization", "Localization");

                // Yields Active once per resume until the bundle load finishes.
                while (loadTextAssetPromise.IsDone == false)
                {
                    yield return ServiceRequestStatus.Active;
                }

                // The payload can be null, for example if the asset is not found; that sends
                // execution to the fallback branch below.
                asset = loadTextAssetPromise.Payload;
            }

            if (asset != null)
            {
                // Overwrites the persistent copy with the bundle's bytes, so the local fallback
                // path reads this newer data next time.
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, persistentDataFileName), asset.bytes);

                // Tells LocalizationHelper that the file on disk has just changed.
                reloadLocalization = true;
            }
            else
            {
                if (allowLocal || forceLocal)
                {
                    string streamingStorageFilePath = string.Format("{0}/{1}", Application.persistentDataPath, persistentDataFileName);

                    // Copies the packaged file only if no persistent copy exists yet, or always
                    // when forceLocal is set, which replaces any bundle-written data.
                    if (!File.Exists(streamingStorageFilePath) || forceLocal)
                    {
                        IEnumerator copy = IOUtility.CopyFromStreamingAssetsToPersistantData(persistentDataFileName, null);

                        while (copy.MoveNext())
                        {
                            yield return ServiceRequestStatus.Active;
                        }
                    }
                }
                else
                {
                    // With neither a bundle asset nor permission to use local data, the service
                    // fails. Nothing is loaded and no tags are registered.
                    yield return ServiceRequestStatus.CreateError("Service_Localization_Initialize_Error");
                    yield break;
                }
            }

            string local = GetLocalCode();
                        
            // Runs the helper's loader step by step, reporting Active to the caller on each step.
            IEnumerator load = LocalizationHelper.LoadFromPersistantData(persistentDataFileName, local, reloadLocalization);

            while (load.MoveNext())
            {
                yield return ServiceRequestStatus.Active;
            }

            // This must come after loading, because InitializeDynamicParams reads color names
            // through Localization.GetString.
            InitializeDynamicTags();
            InitializeDynamicParams();
            yield return ServiceRequestStatus.Success;
        }

        /// <summary>
        /// Checks if the Application version on the Bundle is acceptable to load an Network Localization
        /// </summary>
        /// <returns><c>true</c> if the Bundle Version is lower than the AppVersion</returns>
        private bool ShouldUpdateLocalization()
        {
            // Compares the bundle's version with the app's, component by component; false means
            // the bundle is older. For example, bundle "1.4.2" against app "1.5.0" is false
            // because the minor 4 is below 5. Identical versions with bundle build 10 against app
            // build 12 are also false. Both strings need at least three dot-separated integer
            // parts, or Split/int.Parse throws.
            string appVersionId = BuildInfo.ConfiguredItemVersionId(ConfiguredItem.bundle);
            int appBuildId = BuildInfo.ConfiguredItemBuildId(ConfiguredItem.bundle);

            string[] appVersionParts = appVersionId.Split('.');
            string[] appTargetVersionParts = BuildInfo.AppVersionId.Split('.');

            // Equality between parts is a string comparison while ordering uses parsed integers.
            // So "01" and "1" are not treated as equal.
            if (int.Parse(appVersionParts[0]) < int.Parse(appTargetVersionParts[0]) ||
                (appVersionParts[0] == appTargetVersionParts[0] &&
                     (int.Parse(appVersionParts[1]) < int.Parse(appTargetVersionParts[1]) ||
                     (appVersionParts[1] == appTargetVersionParts[1] &&
                          (int.Parse(appVersionParts[2]) < int.Parse(appTargetVersionParts[2]) ||
                          (appVersionId == BuildInfo.AppVersionId &&
                               (appBuildId < BuildInfo.AppBuildId)))))))
                return false;

            return true;
        }

        /// <summary>
        /// Removes any previously registered tags before adding the set below, so calling it again
        /// does not leave earlier registrations in place.
        /// </summary>
        private static void InitializeDynamicTags()
        {
            // Clear Dynamic Tags
            Localization.ClearDynamicTags();

            // Add Dynamic Tags
            Localization.AddDynamicTag(new DynamicTag("LocalizationLink", "<key=N>", GetLocalizationKey));
            // The autokey resolver returns an empty string, so <autokey=...> expands to nothing.
            Localization.AddDynamicTag(new DynamicTag("LocalizationLink", "<autokey=N>", GetLocalizationKeyAuto));
            Localization.AddDynamicTag(new DynamicTag("GameConfigVar", "<gameconfig=N>", GetGameConfigValue));
            Localization.AddDynamicTag(new DynamicTag("CardLink", "<card=N>", GetCardLinkValue));
            Localization.AddDynamicTag(new DynamicTag("UrlLink", "<url=N>", GetUrlValueBegin));
            // Closes exactly what GetUrlValueBegin opens (<b><u><link=...>), so the two tags must
            // be used as a pair.
            Localization.AddDynamicTag(new DynamicTag("UrlLinkEnd", "</url>", GetUrlValueEnd));

            Localization.ClearCache();
        }

        /// <summary>
        /// Accepts "key", "key/n", "key:offset" or "key/n:offset". For example, "Intro/2:3" splits
        /// at '/' (index 5) to look up "Intro". It passes hint index 2-1=1 to GetStringMatch with
        /// '\n', then shifts each {i} placeholder by 3.
        /// </summary>
        private static string GetLocalizationKey(string sParam)
        {
            //Handle key with hint index
            string sLocalization = null;
            int iIndexExplicit = sParam.IndexOf('/');
            int iOffsetIndex = sParam.IndexOf(':');

            //If both, check if it's written with the right order
            if (iIndexExplicit >= 0 && iOffsetIndex >= 0 && iIndexExplicit > iOffsetIndex)
            {
                // ':' before '/' is rejected and the parameter is returned with a marker rather
                // than being looked up.
                return sParam + " (WRONG_FORMAT)";
            }

            //Get the actual string
            if (iIndexExplicit > 0 || iOffsetIndex > 0)
            {
                // The key ends at '/' when present, otherwise at ':'.
                int iSplitPosition = iIndexExplicit != -1 ? iIndexExplicit : iOffsetIndex;
                string sKey = sParam.Substring(0, iSplitPosition);
                sLocalization = Localization.GetString(sKey);
            }

            //Explicit index
            if (iIndexExplicit > 0)
            {
                int iExplicitIndex;
                string sExplitHintIndex;
                if (iOffsetIndex >= 0)
                    sExplitHintIndex = sParam.Substring(iIndexExplicit + 1, (iOffsetIndex - iIndexExplicit - 1));
                else
                    sExplitHintIndex = sParam.Substring(iIndexExplicit + 1);

                // A non-numeric hint leaves iExplicitIndex at 0, so -1 is passed on.
                int.TryParse(sExplitHintIndex, out iExplicitIndex);

                sLocalization = RenrenorGeneralUtility.GetStringMatch(sLocalization, '\n', iExplicitIndex - 1);
            }

            //Index offset
            if (iOffsetIndex > 0)
            {
                int iOffset = 0;
                // A non-numeric offset leaves 0, which leaves the placeholders unchanged.
                int.TryParse(sParam.Substring(iOffsetIndex + 1), out iOffset);

                // Replace how much "{X}" occurence
                sLocalization = ReplaceStringOffsets(sLocalization, iOffset);
            }
            else
            {
                // Reached when there is no separator, or when one sits at position 0. For example,
                // "/2" is looked up as a whole key.
                if (sLocalization == null)
                {
                    sLocalization = Localization.GetString(sParam);
                }
            }

            return sLocalization;
        }

        /// <summary>
        /// Adds iOffset to every {n} placeholder and copies the text between them unchanged. For
        /// example, "{0} of {1}" with offset 2 becomes "{2} of {3}". A null sText makes
        /// Regex.Matches throw.
        /// </summary>
        private static string ReplaceStringOffsets(string sText, int iOffset)
        {
            string sFind = @"\{\d+\}";

            MatchCollection matches = Regex.Matches(sText, sFind);
            StringBuilder result = new StringBuilder(string.Empty);

            int iLastCopyIndex = 0;
            foreach (Match match in matches)
            {
                result.Append(sText.Substring(iLastCopyIndex, match.Index - iLastCopyIndex));
                // Strips the braces, leaving only the digits for int.Parse.
                string sIndex = match.Value.Substring(1, match.Value.Length - 2);
                int iNewIndex = int.Parse(sIndex) + iOffset;

                result.Append("{").Append(iNewIndex).Append("}");

                iLastCopyIndex = match.Index + match.Length;
            }
            // Appends whatever follows the last placeholder, or the whole text if there were no
            // matches.
            result.Append(sText.Substring(iLastCopyIndex));

            sText = result.ToString();

            return sText;
        }

        private static string GetLocalizationKeyAuto(string sParam)
        {
            return string.Empty;
        }

        /// <summary>
        /// Outside play mode, or when the configuration database is not registered, this returns an
        /// empty string.
        /// </summary>
        private static string GetGameConfigValue(string sParam)
        {
            string sReturn = string.Empty;

            if (Application.isPlaying)
            {
                MTGPQ.Data.IGameConfigurationDatabase gameConfigs = ApplicationContextProxy.StaticDatabaseLocator.Get<MTGPQ.Data.IGameConfigurationDatabase>();

                if (gameConfigs != null)
                {
                    sReturn = gameConfigs.GetConfigurationValue(sParam);
                }
            }

            return sReturn;
        }

        private static string GetCardLinkValue(string sParam)
        {
            string sReturn = string.Empty;

            // For example, "Bolt" becomes "<b><u><link=Bolt_desc>" plus the localized "Bolt_title"
            // plus "</link></u></b>". The title goes through GetLocalizationKey, so separators in
            // sParam are honored there.
            sReturn = string.Format("<b><u><link={0}_desc>{1}</link></u></b>", sParam, GetLocalizationKey(sParam + "_title"));

            return sReturn;
        }

        private static string GetUrlValueBegin(string sParam)
        {
            string sReturn = string.Empty;

            sReturn = string.Format("<b><u><link={0}>", sParam);

            return sReturn;
        }

        private static string GetUrlValueEnd()
        {
            return "</link></u></b>";
        }

        /// <summary>
        /// Color names are fetched now, in the loaded language. The gameconfig entries are stored
        /// as tag text that GetGameConfigValue expands later.
        /// </summary>
        private static void InitializeDynamicParams()
        {
            // Ability Params
            Localization.AddDynamicParams("AbilityHint_Mulligan_desc", 5);
            Localization.AddDynamicParams("CardAbilities_ProtectionFromRed_Title", Localization.GetString("Card_Color_Red"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromBlue_Title", Localization.GetString("Card_Color_Blue"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromGreen_Title", Localization.GetString("Card_Color_Green"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromBlack_Title", Localization.GetString("Card_Color_Black"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromWhite_Title", Localization.GetString("Card_Color_White"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromColorless_Title", Localization.GetString("Card_Color_Colorless"));

            Localization.AddDynamicParams("CardAbilities_ProtectionFromRed_Hint_Title", Localization.GetString("Card_Color_Red"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromBlue_Hint_Title", Localization.GetString("Card_Color_Blue"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromGreen_Hint_Title", Localization.GetString("Card_Color_Green"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromBlack_Hint_Title", Localization.GetString("Card_Color_Black"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromWhite_Hint_Title", Localization.GetString("Card_Color_White"));
            Localization.AddDynamicParams("CardAbilities_ProtectionFromColorless_Hint_Title", Localization.GetString("Card_Color_Colorless"));

            Localization.AddDynamicParams("CardAbilities_Divinity_Text", "1");

            // GameConfig Params
            Localization.AddDynamicParams("AbilityHint_GraveyardGems", string.Format("<gameconfig={0}>", "graveyard_gem_mana"));

            string escapeMana = string.Format("<gameconfig={0}>", "escape_amount_cards_to_exile");
            // The same tag is passed twice, filling two parameters with one configuration value.
            Localization.AddDynamicParams("AbilityHint_Escape2", escapeMana, escapeMana);

            string flashbackMana = string.Format("<gameconfig={0}>", "flashback_mana_given");
            Localization.AddDynamicParams("AbilityHint_Flashback", flashbackMana);
        }
    }
}
