/*
 * Turns the entered living area and the selected surcharges into three rent levels, shows them,
 * and on request appends them with the address to a text file. Every input change runs Calculate.
 * It parses the area, sums whole-number percentages from the Tag of the selected Baujahr item and
 * of each checked box, and passes area and sum to MietspiegelCalculator. The result labels are the
 * shared state: Calculate writes them, ResetLabels blanks them, and Speichern_Click reruns
 * Calculate and copies their text into the file. An empty lblError is its sign that the
 * calculation succeeded.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Mietspiegel2026App
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Fills the labels once at start, because Input_Changed ignores events until the
            // window is loaded.
            Calculate();
        }

        private void Input_Changed(object sender, RoutedEventArgs e)
        {
            // Change events raised while the window is still being built are skipped; the
            // constructor's own Calculate call covers the initial state.
            if (this.IsLoaded)
            {
                Calculate();
            }
        }

        private void Calculate()
        {
            try
            {
                // Clearing first matters because Speichern_Click reads a non-empty lblError as a
                // failed calculation.
                lblError.Text = "";

                // Wohnfläche einlesen
                if (string.IsNullOrWhiteSpace(txtWohnflaeche.Text))
                {
                    // An empty area is not treated as an error: the labels show dashes and
                    // lblError stays empty.
                    ResetLabels();
                    return;
                }

                // Parses with the current culture and no thousands separators, so under a German
                // locale "54,5" is read as 54.5, while "54.5" is rejected instead of read as 545.
                // Zero and negative areas are rejected here, so the per-square-metre and total
                // prices below always use a positive area.
                if (!double.TryParse(txtWohnflaeche.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double wohnflaeche) || wohnflaeche <= 0)
                {
                    lblError.Text = "Bitte eine gültige Wohnfläche (Zahl > 0) eingeben.";
                    ResetLabels();
                    return;
                }

                // Zuschlagsprozent berechnen
                int gesamtProzent = 0;

                // Baujahrzuschlag
                if (cmbBaujahr.SelectedItem is ComboBoxItem item && int.TryParse(item.Tag?.ToString(), out int baujahrZuschlag))
                {
                    // No selection, or an item whose Tag is not an integer, adds nothing instead
                    // of failing.
                    gesamtProzent += baujahrZuschlag;
                }

                // Alle Checkboxen durchlaufen
                CheckBox[] checkBoxes = {
                    chkZuschlag1, chkZuschlag2, chkZuschlag3, chkZuschlag4, chkZuschlag5, chkZuschlag6, chkZuschlag7,
                    chkZuschlag8, chkZuschlag9, chkZuschlag10, chkZuschlag11, chkZuschlag12, chkZuschlag13,
                    chkAbschlag1, chkAbschlag2, chkAbschlag3, chkAbschlag4, chkAbschlag5, chkAbschlag6, chkAbschlag7, chkAbschlag8
                };

                // Each checked box adds its Tag as a whole-number percentage, and boxes whose Tag
                // is not an integer are ignored. For example, a Baujahr tag of 5 plus checked
                // boxes tagged 3 and -2 gives 6.
                foreach (var checkBox in checkBoxes)
                {
                    if (checkBox.IsChecked == true && int.TryParse(checkBox.Tag?.ToString(), out int wert))
                    {
                        gesamtProzent += wert;
                    }
                }

                // Berechnung
                var (unterwert, mittelwert, oberwert) = MietspiegelCalculator.BerechnePreise(wohnflaeche, gesamtProzent);

                // Anzeige aktualisieren
                double baseMiete = MietspiegelCalculator.GetBasismiete(wohnflaeche);
                // The base rent is looked up again only for display and is the value
                // BerechnePreise started from. The totals below multiply the per-qm price by the
                // unrounded area, while the rate came from the rounded area. For 54.5 qm at
                // 8.62246 €/qm, the total shows 469.92 €.
                lblBasismiete.Text = $"Basismiete je qm: {baseMiete:F2} €";
                lblUntererQm.Text = $"{unterwert:F2} € / qm";
                lblUntererGesamt.Text = $"{(unterwert * wohnflaeche):F2} € gesamt";
                lblMittelQm.Text = $"{mittelwert:F2} € / qm";
                lblMittelGesamt.Text = $"{(mittelwert * wohnflaeche):F2} € gesamt";
                lblObererQm.Text = $"{oberwert:F2} € / qm";
                lblObererGesamt.Text = $"{(oberwert * wohnflaeche):F2} € gesamt";
            }
            catch (Exception ex)
            {
                // The labels keep their previous values here and only the message changes, which
                // Speichern_Click then treats as an error.
                lblError.Text = "Fehler bei der Berechnung: " + ex.Message;
            }
        }

        private void ResetLabels()
        {
            lblBasismiete.Text = "Basismiete je qm: -";
            lblUntererQm.Text = "- € / qm";
            lblUntererGesamt.Text = "- € gesamt";
            lblMittelQm.Text = "- € / qm";
            lblMittelGesamt.Text = "- € gesamt";
            lblObererQm.Text = "- € / qm";
            lblObererGesamt.Text = "- € gesamt";
        }

        private void Speichern_Click(object sender, RoutedEventArgs e)
        {
            // Only address and area are required; the unit number may be empty and is written as
            // it is.
            if (string.IsNullOrWhiteSpace(txtAdresse.Text) || string.IsNullOrWhiteSpace(txtWohnflaeche.Text))
            {
                MessageBox.Show("Bitte Adresse und Wohnfläche angeben, bevor gespeichert wird.", "Warnung", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Recalculating before saving makes the label text current, and it sets lblError if
            // the area cannot be parsed.
            Calculate();
            if (!string.IsNullOrEmpty(lblError.Text))
            {
                MessageBox.Show("Bitte korrigieren Sie die Fehler vor dem Speichern.", "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                string folderPath = "C:\\temp\\Mietspiegel2026";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                string filePath = Path.Combine(folderPath, "Auswertung.txt");

                // append: true keeps earlier entries, so each save adds another block framed by
                // dashed lines to the same file.
                using (StreamWriter sw = new StreamWriter(filePath, append: true))
                {
                    sw.WriteLine("--------------------------------------------------");
                    sw.WriteLine($"Adresse: {txtAdresse.Text}");
                    sw.WriteLine($"Wohneinheit: {txtWohnungsnummer.Text}");
                    // The area is written as typed and the prices as the already formatted label
                    // text, so the file matches what the window shows.
                    sw.WriteLine($"Wohnfläche: {txtWohnflaeche.Text} qm");
                    sw.WriteLine();
                    sw.WriteLine("Ermittelte Preise:");
                    sw.WriteLine($"Unterwert: {lblUntererQm.Text} | {lblUntererGesamt.Text}");
                    sw.WriteLine($"Mittelwert: {lblMittelQm.Text} | {lblMittelGesamt.Text}");
                    sw.WriteLine($"Oberwert: {lblObererQm.Text} | {lblObererGesamt.Text}");
                    sw.WriteLine("--------------------------------------------------");
                    sw.WriteLine();
                }

                MessageBox.Show($"Daten erfolgreich in {filePath} gespeichert.", "Erfolg", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Covers failures while creating the folder or writing the file, such as missing
                // permissions or a file locked by another program.
                MessageBox.Show("Fehler beim Speichern: " + ex.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
