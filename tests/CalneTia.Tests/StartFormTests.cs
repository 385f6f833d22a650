/*
 * Opens the main window through Window.Open and checks what its Load fills in: the type column of
 * both grids, the menu strip and, with a culture argument, the saved culture and the language menu
 * built from the list of language folders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CalneTia.Tests
{
    public class StartFormTests
    {
        private static string[] TypeColumn(Form form, string gridName)
        {
            // Searches child controls too and takes the first match, then reads column 0 of every
            // row.
            DataGridView grid = (DataGridView)form.Controls.Find(gridName, true)[0];
            string[] types = new string[grid.Rows.Count];
            for (int i = 0; i < types.Length; i++)
                types[i] = (string)grid[0, i].Value;
            return types;
        }

        [Fact]
        public void MainWindowOpensWithBothGridsFilled()
        {
            using (StartForm form = Window.Open())
            {

                Assert.Equal(new[] { "Tone", "Alarm", "Pre-alarm" }, TypeColumn(form, "dataGridViewConv"));
                Assert.Equal(new[] { "Tone", "Silence", "Test", "Evacuate", "Pulse", "Alarm" }, TypeColumn(form, "dataGridViewAdd"));
                Assert.Equal("File", ((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items[0].Text);

                form.Close();
            }
        }

        [Fact]
        public void CultureArgumentIsSavedAndChecked()
        {
            // The culture argument is expected in the program data file under the common
            // application data folder.
            using (StartForm form = Window.Open("en"))
            {

                string programData = File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/QUANOMEX/VOXLOADER/ProgramData.xml");
                Assert.Contains("<IDIOM>en</IDIOM>", programData);
                ToolStripMenuItem languages = (ToolStripMenuItem)((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items[1];
                ToolStripItem english = languages.DropDownItems[0];
                Assert.Equal("English", english.Text);
                Assert.NotNull(english.Image);

                // no language folder beside the program: the menu is left empty
                Window.Field<System.Collections.IList>(form, "LanguagesArray").Clear();
                Window.Call(form, "updateSelectedLanguage");
                Assert.Empty(languages.DropDownItems);

                form.Close();
            }
        }
    }
}
