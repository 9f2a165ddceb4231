/*
 * Drives the scanner's main window through xUnit tests, using JPEG sheets that the Sheets fixture
 * draws once into a temporary folder and deletes at the end. Each test gets its own shown Form1
 * and output folder, and Dispose tears both down. Tests set controls found by name and press
 * buttons, while CloseOthers' timer dismisses any message box or dialog the form opens and records
 * what each one held. The output files are then read back and checked by name, size and sampled
 * pixels, whose colours tell which front and back cell each half came from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// One window at a time, and the sheets are large.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoinScanner.Tests
{
    /// <summary>
    /// Scanned sheets made at run time. Each cell is one solid colour whose red (front) or green
    /// (back) rises with the cell's number, and each back cell has a black mark in its top left
    /// corner, so a turned back cell shows it in the bottom right.
    /// </summary>
    public class Sheets : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives each run its own folder, and Dispose removes it with everything
        /// inside.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "CoinScannerSheets" + Guid.NewGuid().ToString("N"));
        public readonly string Front2x2;
        public readonly string Back2x2;
        public readonly string FrontSlab;
        public readonly string BackSlab;

        public Sheets()
        {
            Directory.CreateDirectory(Folder);
            // Two by two sheets are 4 columns by 5 rows of 1275 by 1340 pixel cells, which makes
            // 20 cells. Slab sheets are 3 by 3 cells of 1700 by 2175, which makes 9 cells.
            Front2x2 = Make("front2x2.jpg", 4, 5, 1275, 1340, false);
            Back2x2 = Make("back2x2.jpg", 4, 5, 1275, 1340, true);
            FrontSlab = Make("frontslab.jpg", 3, 3, 1700, 2175, false);
            BackSlab = Make("backslab.jpg", 3, 3, 1700, 2175, true);
        }

        /// <summary>
        /// Cells are counted row by row from 0. Cell 0 gives 10 and cell 19 gives 238, so every
        /// level fits in a byte and neighbouring cells differ by 12, more than the ±5 that
        /// AssertPair allows.
        /// </summary>
        public static int Level(int Cell)
        {
            return 10 + 12 * Cell;
        }

        private string Make(string Name, int Columns, int Rows, int Width, int Height, bool Back)
        {
            string FileName = Path.Combine(Folder, Name);
            using (Bitmap Sheet = new Bitmap(Columns * Width, Rows * Height, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(Sheet))
            {
                for (int i = 0; i < Columns * Rows; i++)
                {
                    // The operators % and * bind left to right, so X is (i % Columns) * Width. For
                    // i = 5 on a 4-column sheet, the cell is column 1 of row 1.
                    Rectangle Cell = new Rectangle(i % Columns * Width, i / Columns * Height, Width, Height);
                    // Blue is 100 in every cell and 0 in the black mark, so AssertPair can find
                    // the mark by blue alone, whatever the red or green level.
                    using (SolidBrush Brush = new SolidBrush(Back ? Color.FromArgb(0, Level(i), 100) : Color.FromArgb(Level(i), 0, 100)))
                    {
                        g.FillRectangle(Brush, Cell);
                    }
                    if (Back)
                    {
                        g.FillRectangle(Brushes.Black, Cell.X, Cell.Y, 100, 100);
                    }
                }
                Sheet.Save(FileName, ImageFormat.Jpeg);
            }
            return FileName;
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    public class Form1Tests : IClassFixture<Sheets>, IDisposable
    {
        private readonly Sheets Sheets;
        private readonly Form1 Form;
        private readonly string Destination = Path.Combine(Path.GetTempPath(), "CoinScannerOut" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh Form1 and an empty
        /// Destination but shares the one Sheets fixture.
        /// </summary>
        public Form1Tests(Sheets sheets)
        {
            Sheets = sheets;
            Directory.CreateDirectory(Destination);
            Form = new Form1();
            Form.Show();
        }

        public void Dispose()
        {
            Form.Close();
            Directory.Delete(Destination, true);
        }

        private T Get<T>(string Name) where T : Control
        {
            // Looks up a direct child of the form by its Name. A control of another type makes the
            // cast throw InvalidCastException.
            return (T)Form.Controls[Name];
        }

        /// <summary>
        /// Clicks a check box as a user does: it ticks or unticks, then its Click handler runs.
        /// </summary>
        private void Click(string Name)
        {
            // OnClick is protected and CheckBox has no PerformClick, so it is reached by
            // reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<CheckBox>(Name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action while a timer closes each other open window, and returns what each
        /// one held: a message box's text, or the dialog that opened it.
        /// </summary>
        private List<object> CloseOthers(Action Action)
        {
            List<object> Seen = new List<object>();
            // A Windows Forms timer ticks through the UI thread's message loop, which keeps
            // running inside a modal window. It can therefore close that window while Action is
            // still blocked in it. Disposing the timer after Action returns stops the ticks.
            using (Timer Timer = new Timer { Interval = 200 })
            {
                Timer.Tick += (s, e) =>
                {
                    // ToList copies the list first, because closing a form removes it from
                    // Application.OpenForms during the loop. The test's own Form is skipped.
                    foreach (Form Other in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                    {
                        // Reads msgbox_text for a message box, or otherwise owner, which the tests
                        // expect to hold the file or folder dialog object. A window with neither
                        // field leaves Field null, and the tick throws.
                        FieldInfo Field = Other.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)
                            ?? Other.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                        Seen.Add(Field.GetValue(Other));
                        Other.Close();
                    }
                };
                Timer.Start();
                Action();
            }
            return Seen;
        }

        private List<object> CreateImages(string Front, string Back)
        {
            Get<TextBox>("tbFrontImagePath").Text = Front;
            Get<TextBox>("tbBackImagePath").Text = Back;
            Get<TextBox>("tbDestinationPath").Text = Destination;
            return CloseOthers(() => Get<Button>("btnCreateImages").PerformClick());
        }

        private string[] Written()
        {
            // Returns the file names only, sorted, so they can be compared with an ordered list.
            // Zero-padded numbers sort in the same order as their values.
            return Directory.GetFiles(Destination).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        /// <summary>
        /// Checks that the file holds front cell Front on the left and back cell Back, turned,
        /// on the right.
        /// </summary>
        private void AssertPair(string Name, int Front, int Back)
        {
            using (Bitmap Image = new Bitmap(Path.Combine(Destination, Name)))
            {
                // A front cell and a back cell sit side by side, so w is one cell's width. For a
                // 2550 by 1340 result, w is 1275 and the colour samples fall at (637, 670) and
                // (1912, 670).
                int w = Image.Width / 2;
                int h = Image.Height;
                // The ±5 range leaves room for JPEG loss.
                Assert.InRange(Image.GetPixel(w / 2, h / 2).R, Sheets.Level(Front) - 5, Sheets.Level(Front) + 5);
                Assert.InRange(Image.GetPixel(w + w / 2, h / 2).G, Sheets.Level(Back) - 5, Sheets.Level(Back) + 5);
                // For a 2550 by 1340 result, the turned mark must cover (2530, 1320), and (1295,
                // 20) must keep a blue of about 100.
                Assert.True(Image.GetPixel(2 * w - 20, h - 20).B < 30, "the back's mark is bottom right");
                Assert.True(Image.GetPixel(w + 20, 20).B > 70, "the back's top left is clear");
            }
        }

        [Fact]
        public void StartOpensTheWindowWithCreateImagesDisabled()
        {
            // These starting values fail both assertions, so the test fails if the timer never
            // finds the started window.
            string Title = null;
            bool Enabled = true;
            using (Timer Timer = new Timer { Interval = 200 })
            {
                Timer.Tick += (s, e) =>
                {
                    // Main makes its own Form1, so the fixture's Form is excluded from the search.
                    Form Started = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Form1 && f != Form);
                    if (Started != null)
                    {
                        Title = Started.Text;
                        Enabled = Started.Controls["btnCreateImages"].Enabled;
                        Started.Close();
                    }
                };
                Timer.Start();
                // Main is non-public, static and takes no parameters, which is why these binding
                // flags and a null argument array are used.
                typeof(Form1).Assembly.GetType("CoinScanner.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            Assert.StartsWith("Coin Scan Extractor", Title);
            Assert.False(Enabled);
        }

        [Theory]
        [InlineData("btnFrontImage", "tbFrontImagePath")]
        [InlineData("btnBackImage", "tbBackImagePath")]
        public void PickingASheetShowsJpgFilesAndCancelKeepsThePath(string ButtonName, string BoxName)
        {
            Get<TextBox>(BoxName).Text = "/old/sheet.jpg";
            List<object> Seen = CloseOthers(() => Get<Button>(ButtonName).PerformClick());
            // The single recorded item is the dialog itself, taken from its window's owner field,
            // so its Filter can be checked.
            OpenFileDialog Dialog = Assert.IsType<OpenFileDialog>(Assert.Single(Seen));
            Assert.Equal("JPG Files (*.JPG)|*.jpg", Dialog.Filter);
            Assert.Equal("/old/sheet.jpg", Get<TextBox>(BoxName).Text);
        }

        [Fact]
        public void PickingTheDestinationOpensAFolderDialogAndCancelKeepsThePath()
        {
            Get<TextBox>("tbDestinationPath").Text = "/old/folder";
            List<object> Seen = CloseOthers(() => Get<Button>("btnDestination").PerformClick());
            Assert.IsType<FolderBrowserDialog>(Assert.Single(Seen));
            Assert.Equal("/old/folder", Get<TextBox>("tbDestinationPath").Text);
        }

        [Fact]
        public void CreateImagesIsEnabledOnlyWhileAllThreePathsHoldText()
        {
            string[] Boxes = { "tbFrontImagePath", "tbBackImagePath", "tbDestinationPath" };
            foreach (string Box in Boxes)
            {
                Get<TextBox>(Box).Text = "x";
            }
            Assert.True(Get<Button>("btnCreateImages").Enabled);
            // Emptying any one of the three boxes must disable the button, and refilling it must
            // enable the button again.
            foreach (string Box in Boxes)
            {
                Get<TextBox>(Box).Text = "";
                Assert.False(Get<Button>("btnCreateImages").Enabled);
                Get<TextBox>(Box).Text = "x";
                Assert.True(Get<Button>("btnCreateImages").Enabled);
            }
        }

        [Fact]
        public void LayoutBoxesUntickEachOtherAndZoomShowsOnlyFor2x2()
        {
            Click("cbSlab");
            Assert.True(Get<CheckBox>("cbSlab").Checked);
            Assert.False(Get<CheckBox>("cb2x2").Checked);
            Assert.False(Get<MaskedTextBox>("mtbZoom").Visible);
            Click("cb2x2");
            Assert.True(Get<CheckBox>("cb2x2").Checked);
            Assert.False(Get<CheckBox>("cbSlab").Checked);
            Assert.True(Get<MaskedTextBox>("mtbZoom").Visible);
        }

        [Fact]
        public void CreateImagesCuts2x2SheetsIntoTwentyNumberedJpegs()
        {
            Get<TextBox>("tbPrefix").Text = "A";
            Get<MaskedTextBox>("mtbSequence").Text = "7";
            Assert.Empty(CreateImages(Sheets.Front2x2, Sheets.Back2x2));
            // A prefix of A and a sequence of 7 must give A00007 to A00026, one file for each of
            // the 20 cells, numbered with five digits.
            Assert.Equal(Enumerable.Range(7, 20).Select(n => "A" + n.ToString("00000") + ".jpg"), Written());
            foreach (string Name in Written())
            {
                using (Bitmap Image = new Bitmap(Path.Combine(Destination, Name)))
                {
                    Assert.Equal(ImageFormat.Jpeg, Image.RawFormat);
                    // 2550 by 1340 is two whole 1275 by 1340 cells side by side.
                    Assert.Equal(new Size(2550, 1340), Image.Size);
                }
            }
            Assert.Equal("Finished!", Get<Label>("lblFinished").Text);
            Assert.False(Get<Button>("btnCreateImages").Enabled);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PageOverPairsEachFrontWithTheMirroredBack(bool PageOver)
        {
            // Column c of a row pairs with column 3 - c of the same row, so front 1 meets back 2
            // and front 4 meets back 7.
            int[] Mirrored = { 3, 2, 1, 0, 7, 6, 5, 4, 11, 10, 9, 8, 15, 14, 13, 12, 19, 18, 17, 16 };
            Get<CheckBox>("cbPageOver").Checked = PageOver;
            CreateImages(Sheets.Front2x2, Sheets.Back2x2);
            for (int i = 0; i < 20; i++)
            {
                // This test sets no prefix or sequence, so the names are expected to run from
                // 00001 with no prefix.
                AssertPair((i + 1).ToString("00000") + ".jpg", i, PageOver ? Mirrored[i] : i);
            }
        }

        [Fact]
        public void Zoom25mmCropsThe740PixelCentreOfEachCell()
        {
            Get<MaskedTextBox>("mtbZoom").Text = "25";
            CreateImages(Sheets.Front2x2, Sheets.Back2x2);
            Assert.Equal(20, Written().Length);
            using (Bitmap Image = new Bitmap(Path.Combine(Destination, "00001.jpg")))
            {
                // Each half is a 740 by 740 square, against the 1275 by 1340 cell written when no
                // zoom is entered.
                Assert.Equal(new Size(1480, 740), Image.Size);
                // The back cell's corner mark lies outside the centre.
                Assert.True(Image.GetPixel(1460, 720).B > 70);
            }
        }

        [Fact]
        public void ZoomOutside13To47mmShowsAMessageTrimsADigitAndWritesNothing()
        {
            Get<MaskedTextBox>("mtbZoom").Text = "48";
            List<object> Seen = CreateImages(Sheets.Front2x2, Sheets.Back2x2);
            Assert.Equal("Please enter only numbers in milimeters between 13 and 47.", Assert.Single(Seen));
            // The form removes the last digit of the rejected value, so 48 becomes 4.
            Assert.Equal("4", Get<MaskedTextBox>("mtbZoom").Text);
            Assert.Empty(Written());
        }

        [Fact]
        public void CreateImagesCutsSlabSheetsIntoNineMirroredPairs()
        {
            // Slab rows are three cells wide, so column c pairs with 2 - c.
            int[] Mirrored = { 2, 1, 0, 5, 4, 3, 8, 7, 6 };
            Click("cbSlab");
            CreateImages(Sheets.FrontSlab, Sheets.BackSlab);
            string[] Files = Written();
            Assert.Equal(Enumerable.Range(1, 9).Select(n => n.ToString("00000") + ".jpg"), Files);
            for (int i = 0; i < 9; i++)
            {
                using (Bitmap Image = new Bitmap(Path.Combine(Destination, Files[i])))
                {
                    // 3400 by 2175 is two 1700 by 2175 slab cells side by side.
                    Assert.Equal(new Size(3400, 2175), Image.Size);
                }
                AssertPair(Files[i], i, Mirrored[i]);
            }
        }

        [Theory]
        [InlineData(true, "Invalid file name for the Front")]
        [InlineData(false, "Invalid file name for the Back")]
        public void ASheetThatIsNoImageShowsAMessageAndWritesNothing(bool Front, string Message)
        {
            string NoImage = Path.Combine(Destination, "notes.jpg");
            // The file has a .jpg name but holds text, so the problem only shows when the form
            // tries to load it as an image.
            File.WriteAllText(NoImage, "not an image");
            List<object> Seen = CreateImages(Front ? NoImage : Sheets.Front2x2, Front ? Sheets.Back2x2 : NoImage);
            Assert.Equal(Message, Assert.Single(Seen));
            // notes.jpg itself sits in Destination, so finding it as the only file shows that the
            // run wrote no output.
            Assert.Equal(new[] { "notes.jpg" }, Written());
        }
    }
}
