/*
 * Repeats the startup steps inside a test. It resets each static database and the asset bundle
 * manager, refreshes configuration and loads version data. It then writes the bundle version into
 * BuildInfo, initialises the asset bundle manager and databases, sets up promotions and fetches
 * the server date. Each request is advanced frame by frame to completion before the next one
 * starts.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestWaitForBootSequence : MonoBehaviour
    {
        private IEnumerator Start()
        {
            yield return StartCoroutine(BootSequence());
            IntegrationTest.Pass();
        }

        private IEnumerator BootSequence()
        {
            // Every IDatabase returned by the locator is reset before configuration and version
            // data are fetched again.
            var dbs = ApplicationContextProxy.StaticDatabaseLocator.GetList<IDatabase>();
            for (int i = 0; i < dbs.Count; i++)
            {
                dbs[i].Reset();
            }
            
            ApplicationContextProxy.AssetBundleManager.Reset();
            
            var configurationRequest = ConfigurationService.RefreshConfiguration();
            while (configurationRequest.MoveNext())
            {
                yield return null;
            }

            var versionRequest = VersionService.InitializeVersion();
            while (versionRequest.MoveNext())
            {
                yield return null;
            }

            var versionBuildId = ApplicationContextProxy.VersionModel.LatestDataVersion;
            var versionBuildIdParts = versionBuildId.Split('.');
            var versionId = string.Join(".", new string[] { versionBuildIdParts[0], versionBuildIdParts[1], versionBuildIdParts[2] });
            var buildId = versionBuildIdParts[3];
            
            IDictionary<string, object> update = new Dictionary<string, object>
            {
                {"client.unity.bundle.VersionBuildId", versionBuildId},
                {"client.unity.bundle.VersionId", versionId},
                {"client.unity.bundle.BuildId", buildId}
            };
            // These BuildInfo keys are written before the asset bundle manager is initialised
            // below.
            BuildInfo.UpdateData(update);

            var initializeAssetBundleManagerService = ApplicationContextProxy.ServiceLocator.Get<InitializeAssetBundleManagerService>();
            var assetBundleManagerFactory = initializeAssetBundleManagerService.InitializeAssetBundleManagerFactory();
            var bundleManagerRequest = assetBundleManagerFactory.GetServiceRequest();
            while (bundleManagerRequest.MoveNext())
            {
                yield return null;
            }

            var dbService = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>();
            var requestDbFactory = dbService.InitializeDBFactory();
            // The same variable is reused to hold the database initialisation request.
            bundleManagerRequest = requestDbFactory.GetServiceRequest();
            while (bundleManagerRequest.MoveNext())
            {
                yield return null;
            }

            // Runs after database initialisation has finished and receives the static database
            // locator.
            ApplicationContextProxy.PromotionsManager.Initialize(ApplicationContextProxy.StaticDatabaseLocator);

            var dateRequest = ProfileService.GetServerDate();
            while (dateRequest.MoveNext())
            {
                yield return null;
            }
        }
    }
}
