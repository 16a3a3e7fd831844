/*
 * Returns a per-installation identifier kept in the isolated-storage application settings under
 * "computerid". It generates and stores a new GUID when that entry is missing, null or empty, so
 * later calls return the same value.
 */
using System.IO.IsolatedStorage;
using System;

namespace VelleLio.Silverlight.Base
{
    public static class AppComputerGUID
    {
        public static string getAppComputerID()
        {
            string AppComputerID_KeyName = "computerid";
            string AppComputerID = "";

            if (IsolatedStorageSettings.ApplicationSettings.Contains(AppComputerID_KeyName))
            {
                AppComputerID = (IsolatedStorageSettings.ApplicationSettings[AppComputerID_KeyName] ?? "").ToString();
            }
            if (string.IsNullOrEmpty(AppComputerID))
            {
                AppComputerID = Guid.NewGuid().ToString();
                IsolatedStorageSettings.ApplicationSettings[AppComputerID_KeyName] = AppComputerID;
            }

            return AppComputerID;
        }
    }
}
