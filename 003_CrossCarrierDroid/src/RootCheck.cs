//Sample code to detect Root detection in Android

using System;
using Android.OS;
using Java.IO;
using Java.Lang;

namespace CrossCarrier.Droid
{
    public class RootCheck
    {
        /// <summary>
        /// The checks run from cheapest to costliest and stop at the first positive result: build
        /// tags first, then file lookups, then starting a process.
        /// </summary>
        public static bool hasRootAccess()
        {
            if (CheckRootMethod1() || CheckRootMethod2() || CheckRootMethod3())
            {
                return true;
            }
            return false;
        }

        static bool CheckRootMethod1()
        {
            var buildTags = global::Android.OS.Build.Tags;
            // Build.Tags containing "test-keys" means the system image was signed with test keys
            // rather than release keys.
            return buildTags != null && buildTags.Contains("test-keys");
        }

        static bool CheckRootMethod2()
        {
            string[] paths = {"/system/app/Superuser.apk",
                "/sbin/su", "/system/bin/su", "/system/xbin/su",
                "/data/local/xbin/su", "/data/local/bin/su", "/system/sd/xbin/su",
                "/system/bin/failsafe/su", "/data/local/su", "/su/bin/su"};
            // If any one of the listed su or Superuser paths exists, the device counts as rooted.
            foreach (string path in paths)
            {
                var file = new Java.IO.File(path);
                if (file.Exists())
                    return true;
            }
            return false;
        }

        static bool CheckRootMethod3()
        {
            Java.Lang.Process process = null;
            try
            {
                string[] command = {"su", "/system/xbin/which", "/system/bin/which" };
                // Exec with an array runs "su" with the remaining entries as its arguments. If su
                // cannot be started, Exec throws and the catch returns false.
                process = Java.Lang.Runtime.GetRuntime().Exec(command);
                BufferedReader inputReader = new BufferedReader(
                        new InputStreamReader(process.InputStream));
                // Any line of output from the started process counts as root.
                if (inputReader.ReadLine() != null)
                {
                    return true;
                }
                return false;
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
            finally
            {
                // The process is destroyed on every path, including the early returns, and any
                // failure while destroying it is ignored.
                if (process != null)
                {
                    try
                    {
                        process.Destroy();
                    }
                    catch (Java.Lang.Exception)
                    {
                    }
                }
            }
        }
    }
}
