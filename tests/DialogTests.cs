/*
 * Tests the four menu dialogs against a fresh database in each test. Each test sets private
 * controls through feld, runs handlers through klick, and uses antworte to close the modal boxes
 * that Windows Forms opens. Results are checked by querying Projekte through zeilen.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Norviren.Soehne.valsavel.projektzeiterfassung;
using Xunit;

namespace projektzeiterfassung.Tests
{
    public class DialogTests : Testumgebung
    {
        /// <summary>
        /// Fills in the dialog and runs its OK handler; the caller reads erfolgreich on the
        /// returned form.
        /// </summary>
        static Form_neues_projekt neues_projekt(string benutzer, string name)
        {
            Form_neues_projekt form = new Form_neues_projekt();
            form.setze_benutzername(benutzer);
            feld<TextBox>(form, "textBox_projektname").Text = name;
            klick(form, "button_OK_Click");
            return form;
        }

        [Fact]
        public void Neues_Projekt_zaehlt_die_Ordnungszahl_hoch_und_weist_doppelte_Namen_ab()
        {
            Assert.True(neues_projekt("anna", "Pause").erfolgreich);
            Assert.True(neues_projekt("anna", "Kunde").erfolgreich);
            // The rejected duplicate opens a modal box. Arming antworte beforehand answers it, so
            // the handler can return.
            antworte(DialogResult.OK);
            Assert.False(neues_projekt("anna", "Kunde").erfolgreich);

            // Ordnungszahl counts up from 0 in the order of creation, and the rejected duplicate
            // adds no row.
            Assert.Equal(new[] { "Pause 0", "Kunde 1" },
                zeilen(2, "select Projekt, Ordnungszahl from Projekte where Benutzername = ? order by Ordnungszahl", "anna").Select(z => z[0] + " " + z[1]));
        }

        [Fact]
        public void Projekt_bearbeiten_speichert_die_Vorschau_fuer_das_Projekt_des_Anwenders()
        {
            // Both users own a project named Pause, so the save must pick the row by user as well
            // as by name.
            projekt("anna", "Pause", 0);
            projekt("bernd", "Pause", 1);
            Form_projekt_bearbeiten form = new Form_projekt_bearbeiten();
            form.setze_benutzername("anna");
            form.comboBox_aenderbar.SelectedIndex = 0;
            ColorDialog farbe = feld<ColorDialog>(form, "colorDialog_farb");

            // Each colour dialog returns whatever Color holds when it is accepted. Here red
            // becomes the background.
            farbe.Color = Color.Red;
            antworte(DialogResult.OK);
            klick(form, "button_color_Click");
            // This text-colour dialog is cancelled, so blue must not take effect yet.
            farbe.Color = Color.Blue;
            antworte(DialogResult.Cancel);
            klick(form, "button_schriftfarbe_Click");
            // The preview button shows the accepted red background, while its text colour stays
            // black.
            Assert.Equal(Color.Black.ToArgb(), form.button_schriftfarbe.ForeColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), form.button_schriftfarbe.BackColor.ToArgb());
            // This second attempt is accepted with Color still blue, so blue becomes the text
            // colour.
            antworte(DialogResult.OK);
            klick(form, "button_schriftfarbe_Click");
            klick(form, "button_OK_Click");

            // anna's row now has text 0 0 255 on background 255 0 0. bernd's Pause keeps the
            // defaults that projekt writes.
            Assert.Equal(new[] { "anna 0 0 255 255 0 0", "bernd 0 0 0 255 255 255" },
                zeilen(7, "select Benutzername, foreR, foreG, foreB, backR, backG, backB from Projekte order by Benutzername")
                    .Select(z => string.Join(" ", z)));
        }

        [Fact]
        public void Projekt_loeschen_entfernt_das_Projekt_des_Anwenders_aber_nie_Pause()
        {
            projekt("anna", "Pause", 0);
            projekt("anna", "Kunde", 1);
            projekt("bernd", "Kunde", 2);
            Form_projekt_loeschen form = new Form_projekt_loeschen();
            form.setze_benutzername("anna");
            ComboBox auswahl = feld<ComboBox>(form, "comboBox_loeschbar");
            // The list holds only anna's projects, not bernd's Kunde. The sort keeps the check
            // independent of the list order.
            Assert.Equal(new[] { "Kunde", "Pause" }, auswahl.Items.Cast<string>().OrderBy(n => n));

            // The handler takes the choice from the combo's Text.
            auswahl.Text = "Pause";
            klick(form, "button_OK_Click");
            Assert.False(form.erfolgreich);
            auswahl.Text = "Kunde";
            klick(form, "button_OK_Click");
            Assert.True(form.erfolgreich);

            // anna's Kunde is gone, while bernd's Kunde with the same name remains.
            Assert.Equal(new[] { "anna Pause", "bernd Kunde" },
                zeilen(2, "select Benutzername, Projekt from Projekte order by Ordnungszahl").Select(z => z[0] + " " + z[1]));
        }

        [Fact]
        public void Anwender_wechseln_listet_jeden_Anwender_einmal_und_faellt_auf_den_aktuellen_zurueck()
        {
            projekt("anna", "Pause", 0);
            projekt("anna", "Kunde", 1);
            projekt("bernd", "Pause", 2);
            Form_anwendername form = new Form_anwendername();
            form.setze_benutzername("anna");
            // Showing the form runs its Load handler, which fills the list.
            form.Show();
            ListBox liste = feld<ListBox>(form, "listBox_anwendernamen");
            // anna owns two rows but is listed once.
            Assert.Equal(new[] { "anna", "bernd" }, liste.Items.Cast<string>().OrderBy(n => n));
            liste.SelectedIndex = -1;
            // A double-click with nothing selected falls back to the current user.
            klick(form, "listBox_anwendernamen_DoubleClick");
            Assert.Equal("anna", form.textBox_anwendername.Text);

            form.textBox_anwendername.Text = "carla";
            // A name that is not yet in the database is kept as entered.
            klick(form, "button_OK_Click");
            Assert.Equal("carla", form.textBox_anwendername.Text);
            form.textBox_anwendername.Text = "";
            klick(form, "button_OK_Click");
            // An empty name reverts to the current user.
            Assert.Equal("anna", form.textBox_anwendername.Text);

            // The ini names a database without the program's tables, so the name query fails.
            File.WriteAllText("leer.mdb", "");
            File.WriteAllText(Ini, "leer.mdb");
            form = new Form_anwendername();
            form.setze_benutzername("anna");
            // klick would surface an exception as TargetInvocationException, so the Load handler
            // must absorb the failed query.
            klick(form, "Form_anwendername_Load");
            Assert.Empty(feld<ListBox>(form, "listBox_anwendernamen").Items);
            Assert.Equal("anna", form.textBox_anwendername.Text);
        }

        [Fact]
        public void Reihenfolge_tauscht_den_Eintrag_mit_seinem_Nachbarn()
        {
            // bernd's X shares Ordnungszahl 1 with anna's B.
            projekt("anna", "A", 0);
            projekt("anna", "B", 1);
            projekt("anna", "C", 2);
            projekt("bernd", "X", 1);
            Form_Reihenfolge form = new Form_Reihenfolge();
            form.setze_benutzername("anna");
            form.Show();
            ListBox liste = feld<ListBox>(form, "listBox_knoepfe");

            liste.SelectedIndex = 0;
            // The first item has no upper neighbour, so the list stays unchanged.
            klick(form, "button_aufwaerts_Click");
            Assert.Equal(new[] { "A", "B", "C" }, liste.Items.Cast<string>());
            liste.SelectedIndex = 2;
            // C at index 2 swaps with B at index 1, giving A C B.
            klick(form, "button_aufwaerts_Click");
            Assert.Equal(new[] { "A", "C", "B" }, liste.Items.Cast<string>());
            liste.SelectedIndex = 0;
            // A at index 0 swaps downward with C, giving C A B.
            klick(form, "button_abwaerts_Click");
            Assert.Equal(new[] { "C", "A", "B" }, liste.Items.Cast<string>());

            // The database already shows the new order without any OK click, so each move is saved
            // immediately.
            Assert.Equal(new[] { "C", "A", "B" },
                zeilen(1, "select Projekt from Projekte where Benutzername = ? order by Ordnungszahl", "anna").Select(z => z[0]));
            // Assert.Equal compares against a boxed 1, so the value must come back as Int32 and
            // still be 1. bernd's row is untouched despite sharing that number.
            Assert.Equal(1, zeilen(1, "select Ordnungszahl from Projekte where Benutzername = ?", "bernd")[0][0]);
        }
    }
}
