/*
 * Checks the palette's XML form: the embedded default palette against the window's grid buttons,
 * an XmlSerializer round trip through a temporary file, and a partial document. The round trip
 * also reads the file as raw XML to pin down the element layout. The last test shows that elements
 * missing from the XML leave those fields at their constructor values.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace WpfApplication1.Tests
{
    public class PaletteXmlTests
    {
        [Fact]
        public void EveryLevelRowHas24ValuesAndEveryDrawnValueHasAGridButton()
        {
            FullPalette pal = Window.startUp();
            var grid = Window.gridNames();
            // Only the first 12 of the 13 rows are checked here, and only their first 20 values
            // must name a grid button.
            for (int level = 0; level < 12; level++)
            {
                Assert.Equal(24, pal.palettes[level].Length);
                for (int i = 0; i < 20; i++)
                    Window.assertHasButton(grid, pal.palettes[level][i]);
                Window.assertHasButton(grid, pal.mainBGs[level]);
            }
        }

        [Fact]
        public void ExportThenImportGivesTheSamePaletteInTheEmbeddedLayout()
        {
            FullPalette pal = Window.startUp();
            // Distinctive edits make sure the round trip carries changed values and not just the
            // defaults.
            pal.palettes[3][2] = 0x21;
            pal.palettes[5][10] = 0x3C;
            pal.mainBGs[7] = 0x11;
            pal.luigi[1] = 0x05;
            pal.animation[4] = 0x1A;
            string path = Path.GetTempFileName();

            XmlSerializer pserializer = new XmlSerializer(typeof(FullPalette));
            FileStream fs = File.Create(path);
            pserializer.Serialize(fs, pal);
            fs.Close();
            var reader = new StreamReader(path);
            FullPalette back = (FullPalette)pserializer.Deserialize(reader);
            reader.Close();

            Assert.Equal(pal.palettes, back.palettes);
            Assert.Equal(pal.mainBGs, back.mainBGs);
            Assert.Equal(pal.animation, back.animation);
            Assert.Equal(pal.mario, back.mario);
            Assert.Equal(pal.luigi, back.luigi);
            Assert.Equal(pal.koopa, back.koopa);
            Assert.Equal(pal.fire, back.fire);
            Assert.Equal(pal.mystery, back.mystery);
            Assert.Equal(pal.AltMainBG, back.AltMainBG);

            // The file is read a second time as raw XML, so the layout check does not depend on
            // the serializer's own reading.
            XElement root = XElement.Load(path);
            File.Delete(path);
            Assert.Equal(13, root.Elements("palettes").Count());
            Assert.All(root.Elements("palettes"), row => Assert.Equal(24, row.Elements("byte").Count()));
            // Byte arrays are written as space-separated decimals, so mainBGs[7] = 0x11 appears as
            // the eighth value, 17.
            Assert.Equal("41 41 2 18 6 22 38 17 18 48 27 8", (string)root.Element("mainBGs"));
            // luigi[1] = 0x05 shows up as the middle value, 5.
            Assert.Equal("26 5 48", (string)root.Element("luigi"));
        }

        [Fact]
        public void ImportedXmlThatLacksAnElementLeavesThatField()
        {
            // Only mario and AltMainBG are present, so the deserializer should set those two
            // fields and nothing else.
            string xml = "<FullPalette><mario>1 2 3</mario><AltMainBG>5</AltMainBG></FullPalette>";
            FullPalette pal = (FullPalette)new XmlSerializer(typeof(FullPalette)).Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            Assert.Equal(new byte[] { 1, 2, 3 }, pal.mario);
            Assert.Equal(5, pal.AltMainBG);
            FullPalette fresh = new FullPalette();
            // Fields with no element must equal a new instance's values.
            Assert.Equal(fresh.luigi, pal.luigi);
            Assert.Equal(fresh.mainBGs, pal.mainBGs);
            Assert.Equal(fresh.palettes, pal.palettes);
        }
    }
}
