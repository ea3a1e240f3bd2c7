/*
 * Shows an information window whose two text blocks are filled in code from localized resource
 * strings: a bold title block, then contact lines, three hyperlinks and the entry assembly's
 * version. The constructor fills both blocks once and subscribes to the main window's
 * RequestLanguageChange, so each language switch clears and rebuilds them. Window_Closed removes
 * that subscription and the hyperlink handlers. The hyperlink objects are created on the first
 * rebuild only and are kept in fields for reuse. Clicking a hyperlink hands its URI to
 * Process.Start and reactivates this window, and any failure is swallowed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Diagnostics;
using Elnovex.BISCockpit.View.InfoScreen.Resources;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit
{
    /// <summary>
    /// Interaktionslogik für InfoScreen.xaml
    /// </summary>
    public partial class InfoScreen : Window
    {
        public InfoScreen()
        {
            InitializeComponent();
            // Passing nulls runs the same rebuild that language changes use, so the initial
            // content and later switches share one code path.
            OnLanguageChanged(null, null);
            // The main window's event holds a reference to this handler until Window_Closed
            // removes it.
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;
        }

        /// <summary>
        /// Raised through RequestNavigate on the homepage link. The NavigateUri string goes to
        /// Process.Start, and Activate then returns focus to this window. Any exception is ignored,
        /// so a failed launch does not crash the window.
        /// </summary>
        private void elnovex_com_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                String fileName = ((Hyperlink)sender).NavigateUri.ToString();
                Process.Start(fileName);
                Activate();
            }
            catch (Exception)
            {
            }
        }

        private void elnovex_mail_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string filename = "";

            filename += ((Hyperlink)sender).NavigateUri.ToString();
            // Appends a subject and body query to the link's mailto URI, so a mail handler can
            // prefill an error-report draft.
            filename += "?subject=BISCockpit error report&body=Short description of the error phenomenon:";
            try
            {
                Process.Start(new ProcessStartInfo(filename));
                Activate();
            }
            catch (Exception)
            {
            }
        }

        private void elnovex_file_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                String fileName = ((Hyperlink)sender).NavigateUri.ToString();
                Process.Start(fileName);
                Activate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Kept across rebuilds: each link is created and wired once, then re-added to the cleared
        /// inlines on every language change.
        /// </summary>
        Hyperlink hyperlinkEMail, hyperlinkHPage, hyperlinkTerms;  

        public void OnLanguageChanged(object sender, EventArgs e)
        {
            // Clearing first keeps repeated language changes from appending a second copy of the
            // content.
            textBlock1.Inlines.Clear();
            textBlock1.TextWrapping = TextWrapping.Wrap;
            textBlock1.Margin = new Thickness(5.0);
            textBlock1.Inlines.Add(new Run(InfoScreenStrings.InfoScreen_Title_01) { FontWeight = FontWeights.Bold });
            textBlock1.Inlines.Add("\n\n\n\n");
            textBlock1.Inlines.Add(InfoScreenStrings.InfoScreen_Title_02 + "\n");
            textBlock1.Inlines.Add(InfoScreenStrings.InfoScreen_Title_03 + "\n");
            textBlock1.Inlines.Add(InfoScreenStrings.InfoScreen_Title_04 + "\n");
            textBlock1.Inlines.Add(InfoScreenStrings.InfoScreen_Title_05 + "\n\n");
            textBlock1.Inlines.Add(InfoScreenStrings.InfoScreen_Title_06);
            textBlock1.TextAlignment = TextAlignment.Right;

            textBlock2.Inlines.Clear();
            textBlock2.TextWrapping = TextWrapping.Wrap;
            textBlock2.Margin = new Thickness(5.0);

            // Each postal line passes through Utility.UnicodeReplacer before display. The trailing
            // newlines give one line per entry and a blank line before the links.
            String text = Helpers.Utility.UnicodeReplacer(InfoScreenCommonStrings.InfoScreenCommon_PostAddress01.ToString() + "\n");
            textBlock2.Inlines.Add(text);

            text = Helpers.Utility.UnicodeReplacer(InfoScreenCommonStrings.InfoScreenCommon_PostAddress02.ToString() + "\n");
            textBlock2.Inlines.Add(text);

            text = Helpers.Utility.UnicodeReplacer(InfoScreenCommonStrings.InfoScreenCommon_PostAddress03.ToString() + "\n\n");
            textBlock2.Inlines.Add(text);

            // create hyperlinks on first use
            Run runHPage = new Run(InfoScreenCommonStrings.InfoScreenCommon_Homepage + "\n");
            // Only the first call builds the link. Later calls re-add the existing object instead
            // of creating another one and wiring a second handler.
            if (hyperlinkHPage == null)
            {
                hyperlinkHPage = new Hyperlink(runHPage) { NavigateUri = new Uri("http://" + InfoScreenCommonStrings.InfoScreenCommon_Homepage) };
                hyperlinkHPage.RequestNavigate += new RequestNavigateEventHandler(elnovex_com_Click);
            }
            textBlock2.Inlines.Add(hyperlinkHPage);

            Run runMail = new Run(InfoScreenCommonStrings.InfoScreenCommon_EMailAddress + "\n");
            if (hyperlinkEMail == null)
            {
                hyperlinkEMail = new Hyperlink(runMail) { NavigateUri = new Uri("mailto:" + InfoScreenCommonStrings.InfoScreenCommon_EMailAddress) };
                hyperlinkEMail.RequestNavigate += new RequestNavigateEventHandler(elnovex_mail_Click);
            }
            textBlock2.Inlines.Add(hyperlinkEMail);


            string cultureName = CultureInfo.CurrentUICulture.Name;
            string docfile = "";
            // This is an exact match only: "de-DE" selects the German terms PDF, and any other
            // culture name, such as "de-AT" or "en-US", selects the English one.
            if (cultureName == "de-DE")
                docfile = @"\__docs\general-terms-and-conditions_de.pdf";
            else
                docfile = @"\__docs\general-terms-and-conditions_en.pdf";
            // This is the directory of the executing assembly. The relative document path starts
            // with a backslash, so plain concatenation works, for example "C:\App" +
            // "\__docs\...pdf".
            string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            Run runTerms = new Run(InfoScreenCommonStrings.InfoScreenCommon_Terms + "\n");
            if (hyperlinkTerms == null)
            {
                hyperlinkTerms = new Hyperlink(runTerms) { NavigateUri = new Uri("file://" + assemblyDir + docfile) };
                hyperlinkTerms.RequestNavigate += new RequestNavigateEventHandler(elnovex_file_Click);
            }
            textBlock2.Inlines.Add(hyperlinkTerms);

            AssemblyName assemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName();
            Version assemblyVersion = assemblyName.Version;
            string version = string.Format("V{0}.{1}.{2}.{3}", assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build, assemblyVersion.Revision);
            textBlock2.Inlines.Add(version);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Detaching here stops the main window's language event from calling into a closed
            // window and from keeping it alive.
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;
            if (hyperlinkHPage != null)
            {
                // A new delegate for the same method on the same instance compares equal, so this
                // removes the handler added in OnLanguageChanged.
                hyperlinkHPage.RequestNavigate -= new RequestNavigateEventHandler(elnovex_com_Click);
            }
            if (hyperlinkEMail != null)
            {
                hyperlinkEMail.RequestNavigate -= new RequestNavigateEventHandler(elnovex_mail_Click);
            }
            if (hyperlinkTerms != null)
            {
                hyperlinkTerms.RequestNavigate -= new RequestNavigateEventHandler(elnovex_file_Click);
            }
        }
    }
}
