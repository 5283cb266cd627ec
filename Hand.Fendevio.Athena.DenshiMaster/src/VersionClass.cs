/*
 * Reads the version of the assembly holding this code and returns it as text, or an empty string
 * when reading fails.
 */
using System;
using System.Reflection;

namespace Hand.Fendevio.Athena.DenshiMaster
{
    /// <summary>
    /// バージョン情報クラス
    /// </summary>
    public class VersionClass
    {
        public static string GetVersion()
        {
            Assembly myAssembly;
            Version myVersion;

            try
            {
                myAssembly = Assembly.GetExecutingAssembly();
                myVersion = myAssembly.GetName().Version;

                return myVersion.ToString();
            }
            catch (Exception exp)
            {
            }


            // Reached only when a step above threw.
            return "";
        }
    }
}
