/*
 * Adds every profile customization entity from the static database to the given profile's
 * CustomizationItems, on top of what is already there. An exception while fetching is swallowed
 * and leaves the profile unchanged.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Model;
using MTGPQ.Data;
using UnityEngine;
using Magic.Backend;
using MTGPQ.Utilities;

namespace MTGPQ.Service
{

    public static class ProfileCustomizationService
    {
        #region PUBLIC METHODS
       

        public static void UpdateAvailableCustomItems(UserProfile pUserProfile, CustomizationItems pCustomizationItem)
        {
            List<Entity> customProfileEntities;
            try
            {
                // A throw and a null list end the same way: nothing is added.
                customProfileEntities = ApplicationContextProxy.StaticDatabaseLocator.Get<IProfileCustomizationDatabase>().GetProfileCustomizations();
            }
            catch (Exception)
            {
                customProfileEntities = null;
            }

            if (customProfileEntities != null)
            {
                foreach (Entity customCustomEntity in customProfileEntities)
                {
                    pUserProfile.CustomizationItems.AddEntity(customCustomEntity);
                }
            }
        }

        

        #endregion
    }
}
