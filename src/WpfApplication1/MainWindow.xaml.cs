/*
 * Drives the palette editor window. It holds one FullPalette as the document being edited, and a
 * currentButton as the slot that the next swatch click will recolour. Clicking a slot selects it;
 * clicking a swatch parses the swatch's hex label, stores that value in the field matching the
 * slot's name and copies the swatch's look onto the slot. After the palette is read from a file or
 * imported from XML, loadIndependents and refreshScreen redraw every slot by looking up swatches
 * named "p" plus two hex digits. Injecting and exporting only read the palette.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// The slot that the next swatch click writes to; the constructor replaces this placeholder
        /// with MainButton.
        /// </summary>
        public Button currentButton = new Button();
        /// <summary>
        /// MainButton's unhighlighted border, put back on a slot when another slot takes the white
        /// highlight.
        /// </summary>
        public Brush defaultBorder;

        /// <summary>
        /// The palette being edited. The constructor replaces this instance with the deserialized
        /// default resource, and importPalette may replace it again.
        /// </summary>
        public FullPalette currentPalette = new FullPalette();
        
        /// <summary>
        /// Deserializes the default palette before InitializeComponent. loadIndependents runs after
        /// InitializeComponent because it looks up named elements that InitializeComponent creates.
        /// If the resource is not valid palette XML, Deserialize throws and the window is not
        /// built.
        /// </summary>
        public MainWindow()
        {
            XmlSerializer dpal = new XmlSerializer(typeof(FullPalette));
            currentPalette = (FullPalette)dpal.Deserialize(GenerateStreamFromString(SuperPaletteBros.Properties.Resources._default));

            InitializeComponent();
            loadIndependents();
            currentButton = MainButton;
            // The border is captured before the highlight is applied, so defaultBorder holds the
            // unhighlighted brush.
            defaultBorder = MainButton.BorderBrush;
            currentButton.SetValue(Button.BorderBrushProperty,new SolidColorBrush(Colors.White));
            // Selects level row 0. Every per-level read and write in this class uses SelectedIndex
            // as the row index.
            LevelSelecter.SelectedIndex = 0;
        }

        /// <summary>
        /// Encodes the string as UTF-8 into a new stream positioned at its start; a null string
        /// gives a stream with no bytes.
        /// </summary>
        public static MemoryStream GenerateStreamFromString(string value)
        {
              return new MemoryStream(Encoding.UTF8.GetBytes(value ?? ""));
        }

        /// <summary>
        /// Moves the white highlight: the previous slot gets defaultBorder back before the clicked
        /// slot becomes currentButton, so only one slot is highlighted at a time.
        /// </summary>
        private void selectColorToChange(object sender, RoutedEventArgs e)
        {
            var source = (Button)sender;
            currentButton.BorderBrush = defaultBorder;
            currentButton = source;
            currentButton.SetValue(Button.BorderBrushProperty, new SolidColorBrush(Colors.White));
        }

        /// <summary>
        /// The swatch label is hexadecimal, so a swatch reading 2A stores 42. The slot's name picks
        /// the target, and the first matching test wins. For example, BG3 writes entry 2, SP3 entry
        /// 11 and QPaletteB2 entry 19 of the selected row. A slot whose name matches no test
        /// changes no data but still takes the swatch's look.
        /// </summary>
        private void selectColorFromPalette(object sender, RoutedEventArgs e)
        {
            var source = (Button)sender;
            int index = int.Parse((string)source.Content,System.Globalization.NumberStyles.HexNumber);

            if (currentButton.Name.Contains("Main")) {
                currentPalette.mainBGs[LevelSelecter.SelectedIndex] = (byte)index;
            } else if (currentButton.Name.Contains("BG")) {
                int n = int.Parse(currentButton.Name.Replace("BG", ""));
                currentPalette.palettes[LevelSelecter.SelectedIndex][n-1] = (byte)index;
            } else if (currentButton.Name.Contains("SP")) {
                int n = int.Parse(currentButton.Name.Replace("SP", ""));
                currentPalette.palettes[LevelSelecter.SelectedIndex][n+8] = (byte)index;
            } else if (currentButton.Name.Contains("PaletteB")) {
                int n = int.Parse(currentButton.Name.Replace("QPaletteB", ""));
                currentPalette.palettes[LevelSelecter.SelectedIndex][n + 17] = (byte)index;
            } else if (currentButton.Name.Contains("PaletteA")) {
                int n = int.Parse(currentButton.Name.Replace("QPaletteA", ""));
                // QPaletteA slots edit linked animation bytes: slot 1 sets entries 0 to 2, slot 2
                // sets 3 and 5, and any other number sets 4. This matches entries 2, 3 and 4,
                // which loadIndependents shows for slots 1 to 3.
                if (n == 1)
                {
                    currentPalette.animation[0] = (byte)index;
                    currentPalette.animation[1] = (byte)index;
                    currentPalette.animation[2] = (byte)index;
                }
                else if (n==2)
                {
                    currentPalette.animation[3] = (byte)index;
                    currentPalette.animation[5] = (byte)index;
                } else currentPalette.animation[4] = (byte)index;
            } else if (currentButton.Name.Contains("Mario")) {
                int n = int.Parse(currentButton.Name.Replace("Mario", ""));
                // Character slots are numbered 1 to 3 and map to array indexes 0 to 2; the Bowser
                // slots write the koopa array.
                currentPalette.mario[n - 1] = (byte)index;
            } else if (currentButton.Name.Contains("Luigi")) {
                int n = int.Parse(currentButton.Name.Replace("Luigi", ""));
                currentPalette.luigi[n - 1] = (byte)index;
            } else if (currentButton.Name.Contains("Fire")) {
                int n = int.Parse(currentButton.Name.Replace("Fire", ""));
                currentPalette.fire[n-1] = (byte)index;
            } else if (currentButton.Name.Contains("Bowser")) {
                int n = int.Parse(currentButton.Name.Replace("Bowser", ""));
                currentPalette.koopa[n - 1] = (byte)index;
            }

            fillSlot(currentButton, source);
        }

        /// <summary>
        /// Redraws after the dialog even when it was cancelled or loadFromFile returned early; in
        /// those cases the same values are shown again.
        /// </summary>
        private void openPalFromRom(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ROMBrowse = new OpenFileDialog();
            if (ROMBrowse.ShowDialog() == true)
            {
                currentPalette.loadFromFile(ROMBrowse.FileName);
            }
            loadIndependents();
            refreshScreen();
        }

        /// <summary>
        /// Copies the swatch's background, foreground and content, so a slot's label becomes the
        /// swatch's hex text.
        /// </summary>
        public static void fillSlot(Button slot, Button fill)
        {
            slot.Background = fill.Background;
            slot.Foreground = fill.Foreground;
            slot.Content = fill.Content;
        }

        /// <summary>
        /// Redraws the per-level slots from the row at SelectedIndex: MainButton from mainBGs, BG1
        /// to BG9 from entries 0 to 8, SP1 to SP9 from entries 9 to 17, and the two QPaletteB slots
        /// from 18 and 19. Entries 20 to 23 have no slot here. A value of 0x0F is looked up as
        /// swatch p0F, since X2 gives uppercase digits. If no swatch has that name, FindName
        /// returns null and fillSlot throws.
        /// </summary>
        public void refreshScreen()
        {
            {
                Button loading = (Button)palette.FindName("p"+currentPalette.mainBGs[LevelSelecter.SelectedIndex].ToString("X2"));
                MainWindow.fillSlot(MainButton, loading);
            }
            for (int i = 0; i < 9; i++)
            {
                string name = "BG" + (i + 1).ToString();
                Button slot = (Button)window.FindName(name);
                Button source = (Button)palette.FindName("p" + currentPalette.palettes[LevelSelecter.SelectedIndex][i].ToString("X2"));
                MainWindow.fillSlot(slot, source);
            }
            for (int i = 0; i < 9; i++)
            {
                string name = "SP" + (i + 1).ToString();
                Button slot = (Button)window.FindName(name);
                Button source = (Button)palette.FindName("p" + currentPalette.palettes[LevelSelecter.SelectedIndex][i+9].ToString("X2"));
                MainWindow.fillSlot(slot, source);
            }
            {
                Button source = (Button)palette.FindName("p" + currentPalette.palettes[LevelSelecter.SelectedIndex][18].ToString("X2"));
                MainWindow.fillSlot(QPaletteB1, source);
            }
            {
                Button source = (Button)palette.FindName("p" + currentPalette.palettes[LevelSelecter.SelectedIndex][19].ToString("X2"));
                MainWindow.fillSlot(QPaletteB2, source);
            }
        }

        private void LevelSelecter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refreshScreen();
        }

        /// <summary>
        /// Writes currentPalette as XML to the chosen file, creating or overwriting it.
        /// </summary>
        private void exportPalette(object sender, RoutedEventArgs e)
        {
            SaveFileDialog savepal = new SaveFileDialog();
            savepal.Filter = "XML (*.xml)|*.xml";
            if (savepal.ShowDialog() == true)
            {
                XmlSerializer pserializer = new XmlSerializer(typeof(FullPalette));
                FileStream fs = System.IO.File.Create(savepal.FileName);
                pserializer.Serialize(fs, currentPalette);
                fs.Close();
            }
        }

        /// <summary>
        /// Redraws the slots that don't depend on the level row: three for each character array and
        /// the three QPaletteA slots, which show animation entries 2, 3 and 4. It runs at start-up
        /// and after a file read or import, but not on a level change.
        /// </summary>
        private void loadIndependents()
        {
            for (int i = 0; i < 3; i++)
            {
                {
                    Button slot = (Button)MAR.FindName("Mario" + (i + 1));
                    Button source = (Button)palette.FindName("p" + currentPalette.mario[i].ToString("X2"));
                    MainWindow.fillSlot(slot, source);
                }
                {
                    Button slot = (Button)LUI.FindName("Luigi" + (i + 1));
                    Button source = (Button)palette.FindName("p" + currentPalette.luigi[i].ToString("X2"));
                    MainWindow.fillSlot(slot, source);
                }
                {
                    Button slot = (Button)FIR.FindName("Fire" + (i + 1));
                    Button source = (Button)palette.FindName("p" + currentPalette.fire[i].ToString("X2"));
                    MainWindow.fillSlot(slot, source);
                }
                {
                    Button slot = (Button)BOW.FindName("Bowser" + (i + 1));
                    Button source = (Button)palette.FindName("p" + currentPalette.koopa[i].ToString("X2"));
                    MainWindow.fillSlot(slot, source);
                }
                {
                    Button slot = (Button)COIND.FindName("QPaletteA" + (i + 1));
                    Button source = (Button)palette.FindName("p" + currentPalette.animation[i+2].ToString("X2"));
                    MainWindow.fillSlot(slot, source);
                }
            }
        }

        /// <summary>
        /// Writes currentPalette into the chosen file in place. The window is not redrawn because
        /// the palette does not change. injectFile gives no message when the file fails its checks.
        /// </summary>
        private void injectRom(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ROMBrowse = new OpenFileDialog();
            if (ROMBrowse.ShowDialog() == true)
            {
                currentPalette.injectFile(ROMBrowse.FileName);
            }
        }

        private void importPalette(object sender, RoutedEventArgs e)
        {
            OpenFileDialog pBrowse = new OpenFileDialog();
            pBrowse.Filter = "XML (*.xml)|*.xml";
            if (pBrowse.ShowDialog() == true)
            {
                XmlSerializer dpal = new XmlSerializer(typeof(FullPalette));
                // The reader is closed even when Deserialize throws. The imported object
                // replaces the whole current palette, including per-level and global colours. A
                // file that isn't palette XML leaves the current palette as it was.
                var reader = new System.IO.StreamReader(pBrowse.FileName);
                try
                {
                    currentPalette = (FullPalette)dpal.Deserialize(reader);
                }
                catch (InvalidOperationException)
                {
                    MessageBox.Show("The file is not palette XML.", "Error");
                }
                finally
                {
                    reader.Close();
                }
            }
            // Redraws after the dialog whether or not a palette was imported.
            loadIndependents();
            refreshScreen();
        }

        /// <summary>
        /// Shows a fixed information box and reads no palette state.
        /// </summary>
        private void openAboutWindow(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Super Palette Bros.\n"+
                "Super Mario Bros. Palette Customizer\n"+
                "Version 1.0\n"+
                "Copyright 2017 Pat Example\n"+
                "Contact: author@mail.example","Info");
        }
    }
}
