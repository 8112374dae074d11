/*
 * Downloads a plugin's zip archive from cloud storage and unpacks it into the plugin's install
 * folder, reporting progress, success and language-specific errors through the ViewModel. Install
 * clears the old messages, requires a selected plugin, then probes the server with
 * CheckConnection, which falls back to the HTTP check in CheckCloud. Delete removes the previous
 * install's files before extraction. Environment variables can override the server address and the
 * storage root.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace prinoVio.Models
{
    public enum Software
    {
        REVIT
    }

    public enum Language
    {
        EN,
        RU
    }

    internal static class Functions
    {
        /// <summary>
        /// This is the storage root. Install appends Version, a slash and ArchiveName to it, so the
        /// value must end with a slash.
        /// </summary>
        private static readonly string Cloud = Environment.GetEnvironmentVariable("INSTALLER_CLOUD") ?? "https://backend.plugin-vendor.example/storage/v1/object/public/obreVio/";
        /// <summary>
        /// The host pinged by CheckConnection, also quoted in the connection error text.
        /// </summary>
        private static readonly string IP = Environment.GetEnvironmentVariable("INSTALLER_SERVER_IP") ?? "203.0.113.10";

        /// <summary>
        /// Returns true only when the ping succeeds. A failed status or any exception, such as
        /// where ICMP is not allowed, falls back to CheckCloud.
        /// </summary>
        private static bool CheckConnection()
        {
            try
            {
                using (var p = new Ping())
                {
                    if (p.Send(IP).Status != IPStatus.Success)
                    {
                        return CheckCloud();

                    }
                }

                return true;
            }
            catch
            {
                return CheckCloud();
            }
        }

        /// <summary>
        /// Where ICMP is blocked, any answer of the cloud storage over HTTP shows that the server can be reached.
        /// The wait is kept to Ping's own 5 seconds.
        /// </summary>
        private static bool CheckCloud()
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    // Send throws only on network failure or timeout, not on an error status, so
                    // any response at all counts as reachable.
                    client.Send(new HttpRequestMessage(HttpMethod.Head, Cloud));
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Because the method is async void, the caller gets control back at the first await and
        /// sees the outcome only through ErrorText, SuccessText and Progress. Progress goes to 10
        /// after the connection check, 30 when the REVIT branch starts and 60 once the folder
        /// exists, then rises by delta per entry.
        /// </summary>
        internal static async void Install(ViewModel.Plugin plugin, ViewModel vm)
        {
            vm.ErrorText = string.Empty;
            vm.SuccessText = string.Empty;
            vm.Progress = 0;

            // Without a selection only the error is set, and progress stays at 0.
            if (vm.SelectedPlugin == null)
            {
                if (vm.SelectedLanguage == Language.RU)
                {
                    vm.ErrorText = "Сначала выберите продукт для установки!";
                }
                else if (vm.SelectedLanguage == Language.EN)
                {
                    vm.ErrorText = "First select the product to install!";
                }

                return;
            }

            // This runs on the caller's thread before the first await, so the window waits for the
            // ping and any HEAD request, each bounded to about five seconds.
            if (!CheckConnection())
            {
                if (vm.SelectedLanguage == Language.RU)
                {
                    vm.ErrorText = $"Ошибка! Проверьте интернет соединение и доступ к серверу obreVio ({IP})!";
                }
                else if (vm.SelectedLanguage == Language.EN)
                {
                    vm.ErrorText = $"Error! Check your Internet connection and access to obreVio server ({IP})!";
                }

                return;
            }

            vm.Progress += 10;

            if (plugin != null && !string.IsNullOrEmpty(plugin.InstallDirectory))
            {
                try
                {
                    if (plugin.Soft == Software.REVIT)
                    {
                        vm.Progress += 20;

                        using (HttpClient client = new HttpClient())
                        {
                            using (Stream s = await client.GetStreamAsync(Cloud + plugin.Version + "/" + plugin.ArchiveName))
                            {
                                using (ZipArchive archive = new ZipArchive(s, ZipArchiveMode.Read))
                                {
                                    // Old files are removed only here, after the archive stream
                                    // has opened, so a download that cannot start leaves the
                                    // previous install in place.
                                    Delete(plugin);

                                    if (!Directory.Exists(plugin.InstallDirectory))
                                    {
                                        Directory.CreateDirectory(plugin.InstallDirectory);
                                    }

                                    if (Directory.Exists(plugin.InstallDirectory))
                                    {
                                        vm.Progress += 30;

                                        // Each entry gets an integer share of the remaining 40
                                        // percent. With 3 entries delta is 13, so progress reaches
                                        // 60 + 39 = 99 before success sets 100. Above 40 entries
                                        // delta is 0.
                                        int delta = 40 / archive.Entries.Count;

                                        string basePath = Path.GetFullPath(plugin.InstallDirectory);

                                        // The trailing separator makes the prefix test below
                                        // accept only paths inside the folder, so a sibling such
                                        // as C:\P2 does not pass for the base C:\P.
                                        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                        {
                                            basePath += Path.DirectorySeparatorChar;
                                        }

                                        foreach (ZipArchiveEntry entry in archive.Entries)
                                        {
                                            // GetFullPath resolves segments such as .. in the
                                            // entry name. An entry that lands outside the install
                                            // folder is skipped but still counted in the progress.
                                            string entryPath = Path.GetFullPath(Path.Combine(plugin.InstallDirectory, entry.FullName));

                                            if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                                            {
                                                vm.Progress += delta;
                                                continue;
                                            }

                                            string directory = Path.GetDirectoryName(entryPath); 

                                            if (directory != null && !Directory.Exists(directory)) 
                                            { 
                                                Directory.CreateDirectory(directory); 
                                            }

                                            // An empty Name marks a directory entry, for which
                                            // creating the folder above is enough.
                                            if (!string.IsNullOrEmpty(entry.Name))
                                            {
                                                try
                                                {
                                                    // With overwrite set to true, a file that Delete
                                                    // left behind is replaced instead of raising an
                                                    // IOException.
                                                    entry.ExtractToFile(entryPath, true);
                                                }
                                                catch(Exception e)
                                                {
                                                    if (vm.SelectedLanguage == Language.RU)
                                                    {
                                                        vm.ErrorText = "Неудалось развернуть продукт, убедитесь, что папка " + vm.SelectedPlugin.InstallDirectory + " доступна! " + e.Message;
                                                    }
                                                    else if (vm.SelectedLanguage == Language.EN)
                                                    {
                                                        vm.ErrorText = "Failed to deploy the product, please make sure the folder " + vm.SelectedPlugin.InstallDirectory + " is accessible! " + e.Message;
                                                    }

                                                    // Returning here leaves the files already extracted
                                                    // in place and the progress where it stopped.
                                                    return;
                                                }                                               
                                            }

                                            vm.Progress += delta;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                    // Download, archive and folder errors end up here. A non-success HTTP status
                    // from GetStreamAsync arrives as an HttpRequestException.
                    if (vm.SelectedLanguage == Language.RU)
                    {
                        vm.ErrorText = "Неизвестная ошибка! " + e.Message;
                    }
                    else if (vm.SelectedLanguage == Language.EN)
                    {
                        vm.ErrorText = "Unknown error! " + e.Message;
                    }

                    return;
                }
            }

            if (vm.SelectedLanguage == Language.RU)
            {
                vm.SuccessText = "Успешно установлено!";
                // Success sets 100 whatever the entries added, so the rounding loss from delta
                // never shows.
                vm.Progress = 100;
            }
            else if (vm.SelectedLanguage == Language.EN)
            {
                vm.SuccessText = "Installed successfully!"; 
                vm.Progress = 100;
            }

            return;
        }

        /// <summary>
        /// Removes the FileName.addin file and the FileName folder inside InstallDirectory, each in
        /// its own try so that one failing does not stop the other. It returns 0 even when nothing
        /// existed or an inner delete failed, and 1 only if the outer block throws.
        /// </summary>
        internal static int Delete(ViewModel.Plugin plugin)
        {
            if (plugin != null && !string.IsNullOrEmpty(plugin.InstallDirectory))
            {
                try
                {
                    if (plugin.Soft == Software.REVIT)
                    {
                        if (Directory.Exists(plugin.InstallDirectory))
                        {
                            try
                            {
                                File.Delete(Path.Combine(plugin.InstallDirectory, plugin.FileName + ".addin"));
                            }
                            catch { }

                            try
                            {
                                // The recursive delete removes the folder and all its contents. A
                                // missing folder throws here, and that exception is swallowed.
                                Directory.Delete(Path.Combine(plugin.InstallDirectory, plugin.FileName), true);
                            }
                            catch { }
                        }
                    }
                }
                catch
                {
                    return 1;
                }
            }

            return 0;
        }
    }

}
