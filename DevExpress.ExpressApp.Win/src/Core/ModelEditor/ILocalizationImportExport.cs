/*
 * Converts localization data to and from a stream in one file format. Import builds a
 * LocalizationDocumentData from the stream, and Export writes the given data into the stream.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Serializing;
using DevExpress.ExpressApp.Utils;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.ExpressApp.Localization;

namespace DevExpress.ExpressApp.Win.Core.ModelEditor {
    public interface ILocalizationImportExport {
        /// <summary>
        /// Extension and Filter describe the file format, so the caller can build file pickers that
        /// match this importer or exporter.
        /// </summary>
        string Extension { get; }
        string Filter { get; }
        LocalizationDocumentData Import(Stream stream);
        void Export(Stream stream, LocalizationDocumentData localizationItems);
    }
}
