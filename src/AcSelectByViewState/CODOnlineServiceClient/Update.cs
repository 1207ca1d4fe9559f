/*
 * Asks a remote service where an update for a tool and version can be found, downloads that file
 * into a per-tool folder under the local application data directory, and then starts it.
 * loadAndExecuteUpdate runs the three steps in that order. The executable is started only when the
 * download returned true.
 */
using System;
using System.Net;

using AcSelectByViewState.CODService;

namespace AcSelectByViewState.CODOnlineServiceClient
{
    public static class Update
    {
        /// <summary>
        /// Opens a client on the binding and address from Connector. Any exception aborts the
        /// channel and yields an empty string, so callers see a failure the same way as an empty
        /// answer.
        /// </summary>
        public static string checkUpdate(int _toolID, string _toolVersion)
        {
            CODServiceClient cl = null;
            try
            {
                cl = new CODServiceClient(Connector.ConfigBinding(), Connector.Address());
                cl.Open();
                String result = cl.getUpdateLocation(_toolID, _toolVersion);
                cl.Close();
                return result;
            }
            catch
            {
                if (cl != null) cl.Abort();
                return "";
            }
        }

        public static void loadAndExecuteUpdate(int _toolID, string _toolVersion, string _toolName, string _acadVersion)
        {
            string loc = checkUpdate(_toolID, _toolVersion);
            if (loadUpdate(loc, _toolName, _acadVersion))
            {
                executeUpdate(_toolName, _acadVersion);
            }
        }

        public static bool loadUpdate(string location, string _toolName, string _acadVersion)
        {
            // A blank or whitespace-only location means there is nothing to download, and no
            // request is made.
            if (location.Trim() == "") return false;

            WebClient wb = new WebClient();
            try
            {
                // The target path is
                // LocalApplicationData\COD\<toolName>_<acadVersion>\codupdate.exe. For example,
                // "AcSelectByViewState" and "R19.000" give
                // ...\COD\AcSelectByViewState_R19.000\codupdate.exe. Any download exception
                // returns false, so executeUpdate is skipped.
                wb.DownloadFile(location, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\COD\" + _toolName + "_" + _acadVersion + @"\codupdate.exe");
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        private static void executeUpdate(string _toolName, string _acadVersion)
        {
            // Starts the file at the same path that loadUpdate writes to, so the two path
            // expressions must stay identical.
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\COD\" + _toolName + "_" + _acadVersion + @"\codupdate.exe");
        }
    }
}
