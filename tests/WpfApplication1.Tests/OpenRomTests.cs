/*
 * Writes a synthetic ROM image to a temporary file, loads it with FullPalette.loadFromFile and
 * compares each field with the bytes at its fixed offset. A second test corrupts one of the bytes
 * that image() sets and expects the palette to keep its defaults.
 */
using System.IO;
using Xunit;

namespace WpfApplication1.Tests
{
    public class OpenRomTests
    {
        static byte[] image()
        {
            byte[] rom = new byte[0x20000];
            for (int i = 0; i < rom.Length; i++)
                rom[i] = (byte)((i * 7 + i / 256) & 0x3F);
            // These three bytes overwrite the filler; the second test changes the one at 0x1F80A
            // to 0x31.
            rom[0x1F804] = 0x2C;
            rom[0x1F80A] = 0x30;
            rom[0x1F80D] = 0x02;
            return rom;
        }

        static FullPalette load(byte[] rom)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, rom);
            // A fresh instance gives the defaults that the failure test compares against.
            FullPalette pal = new FullPalette();
            pal.loadFromFile(path);
            File.Delete(path);
            return pal;
        }

        [Fact]
        public void LoadFromFileReadsEveryRowAndTheCharacterBytes()
        {
            byte[] rom = image();
            FullPalette pal = load(rom);

            // palBase is 0x1FA61; the 13 rows of 24 bytes sit back to back and end at 0x1FB99,
            // inside the 0x20000-byte image.
            int palBase = 0x200 + 0x1F861;
            for (int p = 0; p < 13; p++)
                for (int i = 0; i < 24; i++)
                    Assert.Equal(rom[palBase + p * 24 + i], pal.palettes[p][i]);
            for (int i = 0; i < 6; i++)
                Assert.Equal(rom[0x1E575 + i], pal.animation[i]);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(rom[0x1E637 + i], pal.mario[i]);
                Assert.Equal(rom[0x1E641 + i], pal.luigi[i]);
                Assert.Equal(rom[0x1E620 + i], pal.koopa[i]);
                Assert.Equal(rom[0x1E61B + i], pal.fire[i]);
            }
            Assert.Equal(rom[0x1E624], pal.mystery);
        }

        [Fact]
        public void LoadFromFileLeavesThePaletteWhenAMarkerIsWrong()
        {
            byte[] rom = image();
            rom[0x1F80A] = 0x31;
            FullPalette pal = load(rom);

            FullPalette fresh = new FullPalette();
            // Equality with a new FullPalette shows that loadFromFile assigned none of these
            // fields.
            Assert.Equal(fresh.palettes, pal.palettes);
            Assert.Equal(fresh.animation, pal.animation);
            Assert.Equal(fresh.mario, pal.mario);
        }
    }
}
