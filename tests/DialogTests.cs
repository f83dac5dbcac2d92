/*
 * Drives the dialog itself instead of the command line, reusing a CommandLineTests instance only
 * as a source of a temporary folder and test images. Each case builds a Form1 on its own STA
 * thread and sets controls found by their designer names. It then clicks the convert button and
 * reads the result label. PerformClick runs the click handler synchronously, so the label already
 * holds the outcome when it is read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace syukusyonano.Tests
{
    // Fills the dialog's controls, found by name, and clicks 変換. Needs a display (xvfb-run -a).
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// This is created by hand rather than by xUnit, so its folder must be removed through the
        /// Dispose below.
        /// </summary>
        private readonly CommandLineTests images = new CommandLineTests();

        public void Dispose()
        {
            images.Dispose();
        }

        // Shows a Form1 on its own UI thread, lets fill set its controls, clicks 変換 and returns the label.
        private static string Click変換(Action<Func<string, Control>> fill)
        {
            string result = null;
            Exception error = null;
            // WinForms controls need a single-threaded apartment thread. Any exception is kept and
            // rethrown after Join, so it fails the test instead of being lost on the UI thread.
            Thread ui = new Thread(() =>
            {
                try
                {
                    using (InitDlg.Form1 form = new InitDlg.Form1())
                    {
                        // The form is shown first because PerformClick does nothing on a button
                        // that cannot be selected, and a button on a hidden form cannot be.
                        form.Show();
                        // Find searches nested controls too; a misspelt name leaves an empty
                        // array, and the [0] then throws.
                        Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                        fill(find);
                        ((Button)find("ChgButton")).PerformClick();
                        result = find("ResultLabel").Text;
                        form.Close();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null)
                throw error;
            return result;
        }

        [Fact]
        public void ConvertsToTheSizeGivenAndSaysSo()
        {
            string input = images.MakeImage("in.bmp", 33, 20, (x, y) => CommandLineTests.White);
            string output = Path.Combine(images.Dir, "out.bmp");

            // SelectedIndex 3 becomes mode 4 (area average) in the handler. Height 15 and width 20
            // should give a 20x15 file.
            string label = Click変換(find =>
            {
                find("InputPathBox").Text = input;
                find("OutputPathBox").Text = output;
                ((RadioButton)find("SizeRadio")).Checked = true;
                ((NumericUpDown)find("SizeYNum")).Value = 15;
                ((NumericUpDown)find("SizeXNum")).Value = 20;
                ((ComboBox)find("ModeCombo")).SelectedIndex = 3;
            });

            Assert.Equal("変換しました", label);
            using (Bitmap result = CommandLineTests.Load(output))
                Assert.Equal(new Size(20, 15), result.Size);
        }

        [Fact]
        public void AnEmptyInputPathIsSaidAndNothingIsConverted()
        {
            string output = Path.Combine(images.Dir, "out.bmp");

            // Only the output path is filled, so the empty input box fails File.Exists in the
            // first check, before any file is written.
            string label = Click変換(find => find("OutputPathBox").Text = output);

            Assert.Equal("変換元画像が見つかりません", label);
            Assert.False(File.Exists(output));
        }
    }
}
