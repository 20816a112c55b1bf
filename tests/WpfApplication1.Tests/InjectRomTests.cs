/*
 * Writes a synthetic ROM image to a temporary file, runs FullPalette.injectFile on it and reads
 * the bytes back to check where each palette block lands. One test edits a few palette values and
 * then checks the written blocks at fixed offsets. The other changes one byte that image() sets
 * and expects the file to come back byte for byte unchanged.
 */
using System.IO;
using Xunit;

namespace WpfApplication1.Tests
{
    public class InjectRomTests
    {
        static byte[] image()
        {
            byte[] rom = new byte[0x40200];
            // The byte cast keeps only the low eight bits, so the filler varies from byte to byte
            // and any block the injector skips or misplaces shows up as a mismatch.
            for (int i = 0; i < rom.Length; i++)
                rom[i] = (byte)(i * 13 + 0x80);
            // These three bytes are set on top of the filler; the second test alters the one at
            // 0x40102 and expects injection to write nothing.
            rom[0x40010] = 0x4E;
            rom[0x40102] = 0x55;
            rom[0x8020] = 0x01;
            return rom;
        }

        static byte[] inject(FullPalette pal, byte[] rom)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, rom);
            // injectFile rewrites the file in place, so the result is whatever is on disk
            // afterwards.
            pal.injectFile(path);
            byte[] written = File.ReadAllBytes(path);
            File.Delete(path);
            return written;
        }

        [Fact]
        public void InjectFileWritesEveryBlockWhereTheGameAndLoadFromFileReadIt()
        {
            FullPalette pal = Window.startUp();
            // 0x4F has bits above 0x3F, so the written byte must come out as 0x0F; the check on
            // rom[0x1F804 + 3] covers this.
            pal.palettes[0][3] = 0x4F;
            pal.mystery = 0x21;
            pal.palettes[3][7] = 0x30;
            byte[] rom = inject(pal, image());

            // A three-byte header precedes 0x41 data bytes: only the first 24 carry masked values
            // from row 0, and the rest must be zero.
            Assert.Equal(new byte[] { 0x3F, 0x00, 0x41 }, rom[0x1F800..0x1F803]);
            for (int i = 0; i < 0x41; i++)
                Assert.Equal(i < 24 ? pal.palettes[0][i] & 0x3F : 0, rom[0x1F804 + i]);
            Assert.Equal(0x0F, rom[0x1F804 + 3]);
            Assert.Equal(new byte[] { 0x3F, 0x09, 0x41 }, rom[0x1F848..0x1F84B]);
            // Three masked values from palettes[12] at indices 9 to 11 follow the second header,
            // and the byte after them must be 0x2C.
            for (int i = 0; i < 3; i++)
                Assert.Equal(pal.palettes[12][9 + i] & 0x3F, rom[0x1F84B + i]);
            Assert.Equal(0x2C, rom[0x1F84E]);

            // palBase works out to 0x86A6; each of the four rows sits 330 bytes after the previous
            // one, with its 24 values starting one byte in.
            int palBase = 0x100 + 0x845C + 330;
            for (int w = 0; w < 4; w++)
                for (int i = 0; i < 24; i++)
                    Assert.Equal(pal.palettes[w][i] & 0x3F, rom[palBase + 330 * w + 1 + i]);
            Assert.Equal(new byte[] { 0, 0, 0x3B, 0, 0, 0x02, 0, 0, 0x09 }, rom[0x1E66A..0x1E673]);

            // Range ends are exclusive, so 0x1E575..0x1E57B spans exactly the six animation bytes.
            Assert.Equal(pal.animation, rom[0x1E575..0x1E57B]);
            Assert.Equal(pal.mario, rom[0x1E637..0x1E63A]);
            Assert.Equal(pal.luigi, rom[0x1E641..0x1E644]);
            Assert.Equal(pal.koopa, rom[0x1E620..0x1E623]);
            Assert.Equal(pal.fire, rom[0x1E61B..0x1E61E]);
            Assert.Equal(0x21, rom[0x1E624]);
        }

        [Fact]
        public void InjectFileLeavesTheFileWhenACheckFails()
        {
            byte[] rom = image();
            rom[0x40102] = 0x54;
            // Comparing the whole array shows that no byte anywhere was written.
            Assert.Equal(rom, inject(Window.startUp(), rom));
        }
    }
}
