/*
 * Cuts one front scan and one back scan into a grid of fragments and writes each front fragment
 * side by side with its matching back fragment as a numbered JPEG. The three path text boxes
 * enable the create button only when all three are non-empty. The create handler reads the layout
 * checkboxes, crops every front cell as is and every back cell turned 180 degrees into the shared
 * FrontFrag and BackFrag arrays, then pairs them. Pairing uses either the same index or a mirrored
 * column order, depending on Page Over. The 2x2 layout uses a 4 by 5 grid with optional zoom;
 * otherwise a 3 by 3 slab grid is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CoinScanner
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fragment caches sized for the 20-cell 2x2 grid; the slab layout fills only indexes 0 to
        /// 8, and each run disposes whatever a previous run left in a slot before replacing it.
        /// </summary>
        public Bitmap[] FrontFrag = new Bitmap[20];
        public Bitmap[] BackFrag = new Bitmap[20];

        public Form1()
        {
            InitializeComponent();
            // Starts disabled; the TextChanged handlers enable it once front, back and destination
            // paths all have text.
            btnCreateImages.Enabled = false;
        }

        private void btnDestination_Click(object sender, EventArgs e)
        {
            lblFinished.Visible = false;
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            // The folder dialog opens at the directory holding the executable.
            FBD.SelectedPath = Path.GetDirectoryName(Application.ExecutablePath);
            if (FBD.ShowDialog() == DialogResult.OK)
            {
                tbDestinationPath.Text = FBD.SelectedPath;
            }
        }

        private void btnFrontImage_Click(object sender, EventArgs e)
        {
            lblFinished.Visible = false;
            OpenFileDialog OFD = new OpenFileDialog();
            OFD.DefaultExt = "jpg";
            OFD.Filter = "JPG Files (*.JPG)|*.jpg";
            OFD.ShowDialog();
            // FileNames is empty when the dialog is cancelled, so the existing path is kept.
            if (OFD.FileNames.Length > 0)
            {
                tbFrontImagePath.Text = OFD.FileName;
            }
        }

        private void btnBackImage_Click(object sender, EventArgs e)
        {
            lblFinished.Visible = false;
            OpenFileDialog OFD = new OpenFileDialog();
            OFD.DefaultExt = "jpg";
            OFD.Filter = "JPG Files (*.JPG)|*.jpg";
            OFD.ShowDialog();
            if (OFD.FileNames.Length > 0)
            {
                tbBackImagePath.Text = OFD.FileName;
            }
        }

        private void btnCreateImages_Click(object sender, EventArgs e)
        {
            lblFinished.Visible = true;
            lblFinished.Text = "";
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // All work runs on the UI thread, so Refresh is called to repaint the status label
            // before each long step.
            this.Refresh();

            int x1 = 0;
            int y1 = 0;
            int w1 = 0;
            int h1 = 0;

            int x2 = 0;
            int y2 = 0;


            int zoom = 0;

            int PageWidth = 0;
            int PageHeight = 0;

            string BaseDirectory = tbDestinationPath.Text;
            string ImagePrefix = tbPrefix.Text;
            int ImageSequence = 0;

            // Maps a front cell to the back cell with its column mirrored within a row of four,
            // e.g. index 0 pairs with 3 and index 6 (row 1, column 2) pairs with 5 (row 1, column
            // 1).
            int[] pagenumber = new int[] { 3, 2, 1, 0, 7, 6, 5, 4, 11, 10, 9, 8, 15, 14, 13, 12, 19, 18, 17, 16 };
            // Same mirroring for rows of three in the slab grid: index 0 pairs with 2, index 4
            // stays 4.
            int[] rownumber = new int[] { 2, 1, 0, 5, 4, 3, 8, 7, 6 };

            try
            {
                // If the text does not parse, TryParse leaves ImageSequence at 0.
                int.TryParse(mtbSequence.Text, out ImageSequence);
            }
            catch
            {
                ImageSequence = 1;
            }

            // Any state with 2x2 unchecked, including both boxes unchecked, runs the slab layout.
            if (cb2x2.Checked == true)
            {
                PageWidth = 1275;
                PageHeight = 1340;

                //Set a zoom factor on 2x2

                if (mtbZoom.Text.Length > 0)
                {
                    zoom = Convert.ToInt32(mtbZoom.Text);
                    // The 13 to 47 mm range keeps the zoomed square inside one 1275 by 1340 cell:
                    // 47 mm gives 1110 + 150 = 1260 pixels, 13 mm gives 307 + 150 = 457.
                    if (zoom < 13 || zoom > 47)
                    {
                        MessageBox.Show("Please enter only numbers in milimeters between 13 and 47.");
                        // Drops the last typed character and abandons the run before any image is
                        // read.
                        mtbZoom.Text = mtbZoom.Text.Remove(mtbZoom.Text.Length - 1);
                        return;
                    }
                }

                w1 = PageWidth;
                h1 = PageHeight;
                x1 = 0;
                y1 = 0;

                if (zoom > 0)
                {
                    // Example: 20 mm gives (int)(20 / 25.4 * 600) = 472, plus a 150 pixel margin
                    // gives 622, so x1 = (1275 - 622) / 2 = 326 and y1 = (1340 - 622) / 2 = 359,
                    // centring the square in its cell.
                    zoom = (int)(zoom / 25.4 * 600.0);      //convert mm to pixels at 600 ppi
                    zoom = zoom + 150;

                    w1 = zoom;
                    h1 = zoom;
                    x1 = (PageWidth - zoom) / 2;
                    y1 = (PageHeight - zoom) / 2;
                }

                Bitmap FrontImage = new Bitmap(1, 1);
                try
                {
                    FrontImage = new Bitmap(tbFrontImagePath.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid file name for the Front");
                    return;
                }
                lblFinished.Text = "Reading Front";
                this.Refresh();
                for (int i = 0; i < 20; i++)
                {
                    this.Refresh();
                    // Cells are read row by row, four per row, e.g. i = 6 starts at x2 = 2 * 1275
                    // = 2550, y2 = 1 * 1340 = 1340; the scan must cover 5100 by 6700 pixels for
                    // every rectangle to lie inside it.
                    y2 = (i / 4) * PageHeight;
                    x2 = (i % 4) * PageWidth;
                    FrontFrag[i]?.Dispose();
                    FrontFrag[i] = new Bitmap(w1, h1);
                    using (Graphics g = Graphics.FromImage(FrontFrag[i]))
                    {
                        Rectangle ProcRectangle = new Rectangle(x2 + x1, y2 + y1, w1, h1);
                        // The crop keeps the scan's pixel format; it is then redrawn into a new
                        // bitmap of the fragment size.
                        Bitmap clone = FrontImage.Clone(ProcRectangle, FrontImage.PixelFormat);

                        g.DrawImage(clone,
                            new Rectangle(0, 0, w1, h1));                        
                        clone.Dispose();
                    }
                }
                FrontImage.Dispose();

                // With the large source bitmap disposed, this requests one compaction of the large
                // object heap and forces a full collection before the next scan is loaded.
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();

                Bitmap BackImage = new Bitmap(1, 1);
                try
                {
                    BackImage = new Bitmap(tbBackImagePath.Text);
                }
                catch
                {
                    MessageBox.Show("Invalid file name for the Back");
                    return;
                }

                lblFinished.Text = "Reading Back";
                this.Refresh();

                for (int i = 0; i < 20; i++)
                {                    
                    y2 = (i / 4) * PageHeight;
                    x2 = (i % 4) * PageWidth;
                    BackFrag[i]?.Dispose();
                    BackFrag[i] = new Bitmap(w1, h1);
                    using (Graphics g = Graphics.FromImage(BackFrag[i]))
                    {
                        Rectangle ProcRectangle = new Rectangle(x2 + x1, y2 + y1, w1, h1);
                        Bitmap clone = BackImage.Clone(ProcRectangle, BackImage.PixelFormat);
                        // Moving the origin to the cell centre, rotating 180 degrees and drawing
                        // at minus half the size turns the crop upside down in place.
                        g.TranslateTransform(w1 / 2, h1 / 2);
                        g.RotateTransform(180);

                        g.DrawImage(clone, new Rectangle(((-1 * w1) / 2), (-1 * h1) / 2, w1, h1));
                        clone.Dispose();
                    }
                }

                BackImage.Dispose();
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();


                for (int i = 0; i < 20; i++)
                {
                    // Progress runs from 0% to 95% in steps of 5; the label is set to Finished
                    // after the loop.
                    lblFinished.Text = (i * 5).ToString() + "%";
                    this.Refresh();
                    // Output is twice the fragment width: front on the left, back starting one
                    // pixel past the front's width.
                    Bitmap outputImage = new Bitmap(w1 * 2, h1);
                    using (Graphics g = Graphics.FromImage(outputImage))
                    {
                        g.DrawImage(FrontFrag[i], new Rectangle(0, 0, w1, h1));
                        if (cbPageOver.Checked == true)
                        {
                            // With Page Over checked, the back comes from the mirrored column;
                            // otherwise the same index is used.
                            g.DrawImage(BackFrag[pagenumber[i]], new Rectangle(w1 + 1, 0, w1, h1));
                        }
                        else
                        {
                            g.DrawImage(BackFrag[i], new Rectangle(w1 + 1, 0, w1, h1));
                        }
                        g.Flush();
                    }

                    using (outputImage)
                    {
                        ImageCodecInfo myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);
                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        // Quality 100 is passed to the JPEG encoder for every output file.
                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 100L);
                        myEncoderParameters.Param[0] = myEncoderParameter;

                        // The 600 dpi tag matches the 600 ppi used for the millimetre-to-pixel
                        // zoom conversion.
                        outputImage.SetResolution(600, 600);
                        // Names are the prefix plus a five-digit sequence, e.g. prefix A and
                        // sequence 7 give A00007.jpg, then A00008.jpg; existing files of the same
                        // name are written over by Save.
                        string FileName = Path.Combine(BaseDirectory, ImagePrefix + ImageSequence.ToString("00000") + ".jpg");
                        outputImage.Save(FileName,
                            myImageCodecInfo, myEncoderParameters);
                        ImageSequence += 1;
                    }
                }

                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();
            }
            else
            {
                //Slab Sheet
                PageWidth = 1700;
                // Slab cells are 1700 by 2175 in a 3 by 3 grid, so the scan must cover 5100 by
                // 6525 pixels; zoom is not applied here.
                PageHeight = 2175;

                Bitmap FrontImage = new Bitmap(tbFrontImagePath.Text);

                lblFinished.Text = "Reading Front";
                this.Refresh();
                for (int i = 0; i < 9; i++)
                {
                    this.Refresh();
                    y2 = (i / 3) * PageHeight;
                    x2 = (i % 3) * PageWidth;
                    FrontFrag[i]?.Dispose();
                    FrontFrag[i] = new Bitmap(PageWidth, PageHeight);
                    using (Graphics g = Graphics.FromImage(FrontFrag[i]))
                    {
                        Rectangle ProcRectangle = new Rectangle(x2, y2, PageWidth, PageHeight);
                        Bitmap clone = FrontImage.Clone(ProcRectangle, FrontImage.PixelFormat);
                        g.DrawImage(clone, new Rectangle(0, 0, PageWidth, PageHeight));
                        clone.Dispose();
                    }
                }
                FrontImage.Dispose();
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();

                Bitmap BackImage = new Bitmap(tbBackImagePath.Text);

                lblFinished.Text = "Reading Back";
                this.Refresh();
                for (int i = 0; i < 9; i++)
                {
                    y2 = (i / 3) * PageHeight;
                    x2 = (i % 3) * PageWidth;
                    BackFrag[i]?.Dispose();
                    BackFrag[i] = new Bitmap(PageWidth, PageHeight);
                    using (Graphics g = Graphics.FromImage(BackFrag[i]))
                    {
                        Rectangle ProcRectangle = new Rectangle(x2, y2, PageWidth, PageHeight);
                        Bitmap clone = BackImage.Clone(ProcRectangle, BackImage.PixelFormat);
                        g.TranslateTransform(PageWidth / 2, PageHeight / 2);
                        g.RotateTransform(180);

                        g.DrawImage(clone, new Rectangle(((-1 * PageWidth) / 2), (-1 * PageHeight) / 2, PageWidth, PageHeight));
                        clone.Dispose();
                    }
                }

                BackImage.Dispose();
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();

                for (int i = 0; i < 9; i++)
                {
                    // Progress runs from 0% to 88% in steps of 11 across the nine pairs.
                    lblFinished.Text = (i * 11).ToString() + "%";
                    this.Refresh();
                    Bitmap outputImage = new Bitmap(PageWidth * 2, PageHeight);
                    using (Graphics g = Graphics.FromImage(outputImage))
                    {
                        g.DrawImage(FrontFrag[i], new Rectangle(0, 0, PageWidth, PageHeight));
                        if (cbPageOver.Checked == true)
                        {
                            // Page Over pairs each front cell with the back cell mirrored within
                            // its row of three.
                            g.DrawImage(BackFrag[rownumber[i]], new Rectangle(PageWidth + 1, 0, PageWidth, PageHeight));
                        }
                        else
                        {
                            g.DrawImage(BackFrag[i], new Rectangle(PageWidth + 1, 0, PageWidth, PageHeight));
                        }
                        g.Flush();
                    }

                    using (outputImage)
                    {
                        ImageCodecInfo myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);
                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 100L);
                        myEncoderParameters.Param[0] = myEncoderParameter;

                        outputImage.SetResolution(600, 600);
                        string FileName = Path.Combine(BaseDirectory, ImagePrefix + ImageSequence.ToString("00000") + ".jpg");

                        outputImage.Save(FileName,
                            myImageCodecInfo, myEncoderParameters);
                        ImageSequence += 1;
                    }
                }

                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                GC.Collect();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            lblFinished.Text = "Finished!";
            this.Refresh();
            // Disabled after a run; editing any of the three path boxes re-evaluates and can
            // enable it again.
            btnCreateImages.Enabled = false;
        }

        /// <summary>
        /// Returns the first installed encoder whose format GUID matches, or null when none
        /// matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        private void cb2x2_Click(object sender, EventArgs e)
        {
            // Clicking one layout box unchecks the other; clicking a checked box can leave both
            // unchecked, which the create handler treats as the slab layout.
            cbSlab.Checked = false;

            mtbZoom.Visible = true;
            label4.Visible = true;
        }

        private void cbSlab_Click(object sender, EventArgs e)
        {
            cb2x2.Checked = false;

            label4.Visible = false;
            mtbZoom.Visible = false;
            if (mtbZoom.Text.Length>0)
            {
                // Removes only the last character of the zoom text; zoom is read only in the 2x2
                // layout.
                mtbZoom.Text = mtbZoom.Text.Remove(mtbZoom.Text.Length - 1);
            }
        }

        private void tbFrontImagePath_TextChanged(object sender, EventArgs e)
        {
            // The same three-way check appears in each path box's handler, so the button state
            // follows whichever box changed last.
            if (tbFrontImagePath.Text.Length > 0 && tbBackImagePath.Text.Length > 0 && tbDestinationPath.Text.Length > 0)
            {
                btnCreateImages.Enabled = true;
            }
            else
            {
                btnCreateImages.Enabled = false;
            }
        }

        private void tbBackImagePath_TextChanged(object sender, EventArgs e)
        {
            if (tbFrontImagePath.Text.Length > 0 && tbBackImagePath.Text.Length > 0 && tbDestinationPath.Text.Length > 0)
            {
                btnCreateImages.Enabled = true;
            }
            else
            {
                btnCreateImages.Enabled = false;
            }
        }

        private void tbDestinationPath_TextChanged(object sender, EventArgs e)
        {
            if (tbFrontImagePath.Text.Length > 0 && tbBackImagePath.Text.Length > 0 && tbDestinationPath.Text.Length > 0)
            {
                btnCreateImages.Enabled = true;
            }
            else
            {
                btnCreateImages.Enabled = false;
            }
        }
    }
}
