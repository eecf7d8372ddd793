/*
 * Exposes the app's build metadata to the debugger as read-only values, with each value attached
 * to a command-line key and a command button. Every property is a private static getter that
 * returns the matching BuildInfo member. Nothing is cached, so each read reflects BuildInfo at
 * that moment. Because the properties are private and this static class never reads them itself,
 * code outside it can reach them only by reflection, for example by looking for their attributes.
 * All 26 entries follow the same pattern.
 */
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.Unity.Debugger
{
    static class BuildToolsCommands
    {

        #region App properties

        /// <summary>
        /// Each entry gives its CommandButton the same key string as its CLIGetProperty, here
        /// "app.Id". Keep the two strings identical when renaming a key. The casing of keys is not
        /// uniform (compare "app.Id" with "app.versionid"), so copy a key exactly rather than
        /// retyping it.
        /// </summary>
        [CLIGetProperty("app.Id", "")]
        [CommandButton("App/Id", "app.Id")]
        static string AppId
        { get { return BuildInfo.AppId; } }

        [CLIGetProperty("app.Name", "")]
        [CommandButton("App/Name", "app.Name")]
        static string AppName
        { get { return BuildInfo.AppName; } }

        [CLIGetProperty("app.ProductName", "")]
        [CommandButton("App/ProductName", "app.ProductName")]
        static string AppProductName
        { get { return BuildInfo.AppProductName; } }

        [CLIGetProperty("app.CompanyName", "")]
        [CommandButton("App/CompanyName", "app.CompanyName")]
        static string AppCompanyName
        { get { return BuildInfo.AppCompanyName; } }

        [CLIGetProperty("app.EnvId", "")]
        [CommandButton("App/Env Id", "app.EnvId")]
        static string AppEnvId
        { get { return BuildInfo.AppEnvId; } }

        [CLIGetProperty("app.MilestoneId", "")]
        [CommandButton("App/Milestone Id", "app.MilestoneId")]
        static string AppMilestoneId
        { get { return BuildInfo.AppMilestoneId; } }

        [CLIGetProperty("app.versionid", "")]
        [CommandButton("App/Version Id", "app.versionid")]
        static string AppVersionId
        { get { return BuildInfo.AppVersionId; } }

        /// <summary>
        /// This is one of the few non-string values: the build id comes back as an int, and
        /// AppMinimumBuildId and the Android version code do the same.
        /// </summary>
        [CLIGetProperty("app.buildid", "")]
        [CommandButton("App/Build Id", "app.buildid")]
        static int AppBuildId
        { get { return BuildInfo.AppBuildId; } }

        [CLIGetProperty("app.versionbuildid", "")]
        [CommandButton("App/Version Build Id", "app.versionbuildid")]
        static string AppVersionBuildId
        { get { return BuildInfo.AppVersionBuildId; } }

        [CLIGetProperty("app.commitid", "")]
        [CommandButton("App/Commit Id", "app.commitid")]
        static string AppCommitId
        { get { return BuildInfo.AppCommitId; } }

        [CLIGetProperty("app.branchid", "")]
        [CommandButton("App/Branch Id", "app.branchid")]
        static string AppBranchId
        { get { return BuildInfo.AppBranchId; } }

        /// <summary>
        /// Returns the BuildConfiguration enum value itself rather than a formatted string, so
        /// whatever reads it gets the enum and must format it.
        /// </summary>
        [CLIGetProperty("app.AppBuildConfiguration", "")]
        [CommandButton("App/BuildConfiguration", "app.AppBuildConfiguration")]
        static BuildConfiguration AppBuildConfiguration
        { get { return BuildInfo.AppBuildConfiguration; } }

        [CLIGetProperty("app.AppMinimumVersionId", "")]
        [CommandButton("App/AppMinimumVersionId", "app.AppMinimumVersionId")]
        static string AppMinimumVersionId
        { get { return BuildInfo.AppMinimumVersionId; } }

        [CLIGetProperty("app.AppMinimumBuildId", "")]
        [CommandButton("App/AppMinimumBuildId", "app.AppMinimumBuildId")]
        static int AppMinimumBuildId
        { get { return BuildInfo.AppMinimumBuildId; } }

        [CLIGetProperty("app.AppMinimumVersionBuildId", "")]
        [CommandButton("App/AppMinimumVersionBuildId", "app.AppMinimumVersionBuildId")]
        static string AppMinimumVersionBuildId
        { get { return BuildInfo.AppMinimumVersionBuildId; } }

        /// <summary>
        /// Returns a bool that is read straight from BuildInfo each time, so the result can change
        /// if BuildInfo changes it while the app runs.
        /// </summary>
        [CLIGetProperty("app.AppNeedsUpdate", "")]
        [CommandButton("App/AppNeedsUpdate", "app.AppNeedsUpdate")]
        static bool AppNeedsUpdate
        { get { return BuildInfo.AppNeedsUpdate; } }

        [CLIGetProperty("app.appstoreid", "")]
        [CommandButton("App/App Store Id", "app.appstoreid")]
        static StoreId AppStoreId
        { get { return BuildInfo.AppStoreId; } }

        [CLIGetProperty("app.fulllabel", "")]
        [CommandButton("App/Full Label", "app.fulllabel")]
        static string AppFullLabel
        { get { return BuildInfo.AppFullLabel; } }

        [CLIGetProperty("app.shortlabel", "")]
        [CommandButton("App/Short Label", "app.shortlabel")]
        static string AppShortLabel
        { get { return BuildInfo.AppShortLabel; } }

        /// <summary>
        /// Unlike the other entries, this one and the scene load id below read through the nested
        /// BuildInfo.GameInfo object and not from a top-level BuildInfo member.
        /// </summary>
        [CLIGetProperty("app.game.build.Id", "")]
        [CommandButton("App/Game Build Id", "app.game.build.Id")]
        static string BuildId
        { get { return BuildInfo.GameInfo.BuildId; } }

        [CLIGetProperty("app.game.info.scene.load.Id", "")]
        [CommandButton("App/Game Info/Scene Load Id", "app.game.info.scene.load.Id")]
        static string SceneLoadId
        { get { return BuildInfo.GameInfo.SceneLoadId; } }

        /// <summary>
        /// Returns TargetPlatform, and the subtarget entry further down returns its own
        /// TargetPlatformSubtarget type. Both are enums exposed as-is.
        /// </summary>
        [CLIGetProperty("app.targetplatform", "")]
        [CommandButton("App/Target Platform", "app.targetplatform")]
        static TargetPlatform AppBuildTargetPlatform
        { get { return BuildInfo.AppBuildTargetPlatform; } }

        /// <summary>
        /// Android-specific values live under the "App/Android/" button path and the "app.android."
        /// key prefix.
        /// </summary>
        [CLIGetProperty("app.android.needsexpansionfiles", "")]
        [CommandButton("App/Android/Needs Expansion Files", "app.android.needsexpansionfiles")]
        static bool AppAndroidNeedsAPKExpansionFiles
        { get { return BuildInfo.AppAndroidNeedsAPKExpansionFiles; } }

        [CLIGetProperty("app.android.versioncode", "")]
        [CommandButton("App/Android/Version Code", "app.android.versioncode")]
        static int AppAndroidBuildVersionCode
        { get { return BuildInfo.AppAndroidBuildVersionCode; } }

        [CLIGetProperty("app.targetplatformsubtarget", "")]
        [CommandButton("App/Target Platform Subtarget", "app.targetplatformsubtarget")]
        static TargetPlatformSubtarget AppBuildTargetPlatformSubtarget
        { get { return BuildInfo.AppBuildTargetPlatformSubtarget; } }


        /// <summary>
        /// The key is "app.bundleid", but the value comes from BuildInfo.BundleBuildIdentifier, so
        /// searching by key will not turn up the member name.
        /// </summary>
        [CLIGetProperty("app.bundleid", "")]
        [CommandButton("App/Bundle Id", "app.bundleid")]
        static string BundleBuildIdentifier
        { get { return BuildInfo.BundleBuildIdentifier; } }

        #endregion
    }

}
