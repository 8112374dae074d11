/*
 * Unit tests of ViewModel's starting state and of Rename that need no server. One test checks the
 * defaults: both languages, four Revit entries with the third selected, Russian texts and the
 * agreement's heading part. The other switches to English and back, checking the texts, the
 * agreement parts and the PropertyChanged events after each switch.
 */
using System.Collections.Generic;
using System.Linq;
using prinoVio.Models;
using Xunit;

namespace prinoVio.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void OpensInRussianWithRevit2023Selected()
        {
            var vm = new ViewModel();

            Assert.Equal(new[] { Language.RU, Language.EN }, vm.Languages);
            Assert.Equal(new[] { "REVIT - 2021", "REVIT - 2022", "REVIT - 2023", "REVIT - 2024" }, vm.Plugins.Select(p => p.Name));
            // Same requires the selected plugin to be the very instance at index 2, not an equal
            // copy.
            Assert.Same(vm.Plugins[2], vm.SelectedPlugin);
            Assert.Equal(Language.RU, vm.SelectedLanguage);
            Assert.Equal("Установить", vm.InstallText);
            Assert.Equal("Выберите язык", vm.LanguageTooltip);
            // The first part has type 0, the heading type that the converter renders bold, centred
            // and larger.
            Assert.Equal(0, vm.LiscenceDocument[0].Type);
            Assert.StartsWith("ЛИЦЕНЗИОННОЕ СОГЛАШЕНИЕ", vm.LiscenceDocument[0].Text);
        }

        [Fact]
        public void RenameSwitchesTextsAndReplacesAgreement()
        {
            var vm = new ViewModel();
            // The part count is captured before renaming, because both languages must give
            // agreements with the same number of parts.
            int parts = vm.LiscenceDocument.Count;
            var changed = new List<string>();
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            vm.Rename(Language.EN);

            Assert.Equal("Install", vm.InstallText);
            Assert.Equal("Select product and version", vm.SelectedPluginTooltip);
            Assert.Equal(parts, vm.LiscenceDocument.Count);
            Assert.StartsWith("LICENSE AGREEMENT", vm.LiscenceDocument[0].Text);
            Assert.Contains(nameof(ViewModel.InstallText), changed);
            Assert.Contains(nameof(ViewModel.LanguageTooltip), changed);

            // Clearing the list means the Russian check only sees events raised by the second
            // Rename.
            changed.Clear();
            vm.Rename(Language.RU);

            Assert.Equal("Установить", vm.InstallText);
            Assert.Equal(parts, vm.LiscenceDocument.Count);
            Assert.StartsWith("ЛИЦЕНЗИОННОЕ СОГЛАШЕНИЕ", vm.LiscenceDocument[0].Text);
            Assert.Contains(nameof(ViewModel.InstallText), changed);
        }
    }
}
