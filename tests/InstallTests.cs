/*
 * Integration tests that run Functions.Install against a local storage stub and check the
 * resulting files and messages. CloudFixture finds stubs/cloud.py by walking up from the test
 * output folder and starts it. It then reads the stub's first output line to get its URL and sets
 * the environment variables before any test creates a ViewModel. Each test drives a ViewModel and
 * waits through PropertyChanged for a final state. One test runs a second copy of this assembly so
 * that copy reads a different server address.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using prinoVio.Models;
using Xunit;

namespace prinoVio.Tests
{
    /// <summary>
    /// Starts the stand-in storage (stubs/cloud.py) on a free port of 127.0.0.1 and points the
    /// installer's settings and the ApplicationData folder at this machine before Functions is used.
    /// </summary>
    public sealed class CloudFixture : IDisposable
    {
        private readonly Process stub;
        /// <summary>
        /// A unique temporary folder per fixture, removed with its contents in Dispose.
        /// </summary>
        private readonly string configHome = Directory.CreateTempSubdirectory("prinoVio").FullName;

        public CloudFixture()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            // Checks each ancestor folder in turn; if none holds the stub, root becomes null and
            // the loop throws.
            while (!File.Exists(Path.Combine(root.FullName, "stubs", "cloud.py")))
            {
                root = root.Parent;
            }

            // Standard output is redirected so the stub's first printed line can be read below.
            stub = Process.Start(new ProcessStartInfo("python3", new[] { Path.Combine(root.FullName, "stubs", "cloud.py"), "0" }) { RedirectStandardOutput = true });
            // ReadLine blocks until the stub prints a line; null means it closed its output
            // without printing one.
            string line = stub.StandardOutput.ReadLine() ?? throw new InvalidOperationException("stubs/cloud.py did not start");

            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Environment.SetEnvironmentVariable("INSTALLER_CLOUD", line.Substring(line.IndexOf("http")));
            Environment.SetEnvironmentVariable("INSTALLER_SERVER_IP", "127.0.0.1");
        }

        public void Dispose()
        {
            // The stub is stopped before its handle is released, and the temporary config folder
            // is deleted recursively.
            stub.Kill();
            stub.Dispose();
            Directory.Delete(configHome, true);
        }
    }

    /// <summary>
    /// xUnit creates one CloudFixture for all tests in this class and disposes it after the last
    /// one.
    /// </summary>
    public class InstallTests : IClassFixture<CloudFixture>
    {
        /// <summary>
        /// Runs Install as MainWindow's button does and waits until it ends in success or an error.
        /// </summary>
        private static void Install(ViewModel vm)
        {
            var done = new ManualResetEventSlim();
            // Success needs both Progress at 100 and a non-empty SuccessText; any non-empty
            // ErrorText ends the wait as well.
            vm.PropertyChanged += (s, e) =>
            {
                if ((vm.Progress == 100 && !string.IsNullOrEmpty(vm.SuccessText)) || !string.IsNullOrEmpty(vm.ErrorText))
                {
                    done.Set();
                }
            };

            Functions.Install(vm.SelectedPlugin, vm);

            // Wait returns false if no final state arrives within 30 seconds, which fails the
            // test.
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "Install did not finish");
        }

        [Fact]
        public void InstallsSelectedVersionOverThePreviousOne()
        {
            var vm = new ViewModel();
            var plugin = vm.SelectedPlugin;
            // The file sits inside the plugin's own folder, so the test can check that installing
            // replaces what is already there.
            string earlier = Path.Combine(plugin.InstallDirectory, plugin.FileName, "earlier.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(earlier));
            File.WriteAllText(earlier, "left by an earlier install");

            Install(vm);

            Assert.Equal(string.Empty, vm.ErrorText);
            Assert.Equal(100, vm.Progress);
            Assert.Equal("Успешно установлено!", vm.SuccessText);
            Assert.True(File.Exists(Path.Combine(plugin.InstallDirectory, "obreVio.addin")));
            Assert.True(File.Exists(Path.Combine(plugin.InstallDirectory, "obreVio", "readme.txt")));
            // The earlier file must be gone, so the folder's old contents are not kept alongside
            // the new ones.
            Assert.False(File.Exists(earlier));
        }

        [Fact]
        public void InstallsWhenTheServerDoesNotAnswerPing()
        {
            // The server's address is read once per process: a second copy of this assembly, loaded apart,
            // reads one that no ping reaches (as where ICMP is blocked), while the storage still answers.
            Environment.SetEnvironmentVariable("INSTALLER_SERVER_IP", "fe80::1%99");
            // The copy is typed as dynamic because the copy's ViewModel is a different type from
            // this assembly's ViewModel.
            Assembly copy = new AssemblyLoadContext("no ping", true).LoadFromAssemblyPath(typeof(InstallTests).Assembly.Location);
            dynamic vm = Activator.CreateInstance(copy.GetType(typeof(ViewModel).FullName));
            try
            {
                // The copy's private static Install is found by reflection, so the wait runs
                // against the copy's own Functions.
                copy.GetType(typeof(InstallTests).FullName).GetMethod(nameof(Install), BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { vm });
            }
            finally
            {
                // Restores the loopback address even if Install throws, so later tests in the
                // class see the normal setting.
                Environment.SetEnvironmentVariable("INSTALLER_SERVER_IP", "127.0.0.1");
            }

            // The casts turn the dynamic members into strings so the right Assert.Equal overload
            // is chosen.
            Assert.Equal(string.Empty, (string)vm.ErrorText);
            Assert.Equal("Успешно установлено!", (string)vm.SuccessText);
        }

        [Fact]
        public void NoPluginSelectedAsksForOneInTheSelectedLanguage()
        {
            var vm = new ViewModel();
            vm.SelectedLanguage = Language.EN;
            vm.Rename(Language.EN);
            vm.SelectedPlugin = null;

            // No wait here: the test asserts right after the call, so the error must be set before
            // Install returns.
            Functions.Install(vm.SelectedPlugin, vm);

            Assert.Equal("First select the product to install!", vm.ErrorText);
            Assert.Equal(0, vm.Progress);
        }

        [Fact]
        public void ArchiveMissingOnServerEndsInUnknownError()
        {
            var vm = new ViewModel();
            // The stub has no archive by this name, so the download step fails.
            vm.SelectedPlugin.ArchiveName = "missing.zip";

            Install(vm);

            Assert.StartsWith("Неизвестная ошибка!", vm.ErrorText);
            // Progress stays below 100 because the install stops partway.
            Assert.True(vm.Progress < 100);
            Assert.Equal(string.Empty, vm.SuccessText);
        }
    }
}
