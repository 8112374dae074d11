/*
 * Turns an observable collection of agreement parts into a WPF FlowDocument for a one-way binding,
 * one paragraph per part styled by its Type. Convert creates the document, fills it once and
 * subscribes to the collection, so the same document instance is rebuilt in place by Fill on every
 * later change.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;

namespace prinoVio
{
    /// <summary>
    /// Строит FlowDocument из частей лицензионного соглашения и перестраивает его при изменении коллекции
    /// </summary>
    public class LiscenceDocumentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var document = new FlowDocument();

            // Any other value, null included, gives an empty document with no subscription.
            if (value is ObservableCollection<ViewModel.PartDocument> parts)
            {
                Fill(document, parts);
                // Each Convert call adds its own handler, which rebuilds only the document created
                // in that call, on any change (add, remove, replace or reset).
                parts.CollectionChanged += (s, e) => Fill(document, parts);
            }

            return document;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding only flows from parts to document, so the document is never turned back
            // into parts.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Заполняет документ частями по порядку: 0 - заголовок, 1 - раздел, 2 - параграф или подпункт
        /// </summary>
        private static void Fill(FlowDocument document, ObservableCollection<ViewModel.PartDocument> parts)
        {
            // Clearing first makes every call a full rebuild, so removed parts leave no stale
            // paragraphs behind.
            document.Blocks.Clear();

            foreach (var part in parts)
            {
                var paragraph = new Paragraph(new Run(part.Text));

                switch (part.Type)
                {
                    // Type 0 gives a bold, centred 16-point heading, and type 1 bold text at the
                    // default size. Any other value, such as 2, falls to default and keeps plain
                    // formatting.
                    case 0:
                        paragraph.FontWeight = FontWeights.Bold;
                        paragraph.FontSize = 16;
                        paragraph.TextAlignment = TextAlignment.Center;
                        break;
                    case 1:
                        paragraph.FontWeight = FontWeights.Bold;
                        break;
                    default:
                        break;
                }

                document.Blocks.Add(paragraph);
            }
        }
    }
}
