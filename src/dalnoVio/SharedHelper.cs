using Microsoft.Win32;
using System;
using System.IO;
using System.Net;

namespace dalnoVio
{
    /// <summary>
    /// Settings, log and web requests shared by every part of the add-in.
    /// </summary>
    internal class SharedHelper
    {
        private const string ConfigKey = @"Software\QUATETRA\Office Integration";

        public static readonly SharedHelper Instance = new SharedHelper();

        // Mono's registry loses a key's values when two threads read it at the same time, and the
        // cookie request reads the host on a worker thread; so reads take turns.
        private readonly object configLock = new object();

        private SharedHelper()
        {
        }

        /// <summary>
        /// A setting from the registry, or null when it is not set.
        /// </summary>
        public string getConfigValue(string name)
        {
            lock (configLock)
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigKey))
                    return key == null ? null : key.GetValue(name) as string;
        }

        public void setConfigValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ConfigKey))
                key.SetValue(name, value);
        }

        /// <summary>
        /// The intranet address, e.g. "http://intranet:8080", or null when none is set.
        /// </summary>
        public string getConfig_Host()
        {
            return getConfigValue("Host");
        }

        public bool isXOIConfigured()
        {
            return !string.IsNullOrEmpty(getConfig_Host());
        }

        public bool isUsingNTLM()
        {
            return getConfigValue("UseNTLM") == bool.TrueString;
        }

        public void log(string text)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "dalnoVio.log"), DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }

        /// <summary>
        /// The add-in's user agent, naming the host application (e.g. "WORD") and the mode.
        /// </summary>
        public string getUAString(string app, string mode)
        {
            return "QUATETRA-OfficeIntegration (" + app + "; " + mode + ")";
        }

        public HttpWebRequest getWebRequest(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            string app = AddinModule.CurrentInstance == null ? "" : AddinModule.CurrentInstance.HostType.ToString().Substring(3).ToUpperInvariant();
            request.UserAgent = getUAString(app, "addin");
            if (isUsingNTLM())
                request.Credentials = CredentialCache.DefaultCredentials;
            return request;
        }

        /// <summary>
        /// Downloads url into a fresh temporary folder under its own file name; null on any failure.
        /// </summary>
        public string downloadFile(string url)
        {
            try
            {
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, Uri.UnescapeDataString(Path.GetFileName(new Uri(url).AbsolutePath)));
                using (WebResponse response = getWebRequest(url).GetResponse())
                using (Stream source = response.GetResponseStream())
                using (FileStream target = File.Create(path))
                    source.CopyTo(target);
                return path;
            }
            catch (Exception e)
            {
                log(e.Message + ": " + url);
                return null;
            }
        }

        /// <summary>
        /// Uploads the local file to url with PUT.
        /// </summary>
        public void uploadFile(string url, string path)
        {
            HttpWebRequest request = getWebRequest(url);
            request.Method = "PUT";
            using (Stream target = request.GetRequestStream())
            using (FileStream source = File.OpenRead(path))
                source.CopyTo(target);
            request.GetResponse().Close();
        }
    }
}
