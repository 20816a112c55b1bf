/*
 * Keeps FullPalette's editable colour data in public fields and moves it between those fields and
 * a binary file at fixed byte offsets. loadFromFile copies bytes from a file into the fields after
 * two marker checks. injectFile writes the fields back into a file after its own length and marker
 * checks, then saves the whole file in one call. Both methods use the same offsets for the
 * animation, character and mystery bytes. They locate the level rows differently: loadFromFile
 * through a byte at 0x1F80D, injectFile through a byte at 0x8020 plus the World order table.
 * initialState is an XML document in the layout of these fields.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace WpfApplication1
{
    /// <summary>
    /// Holds every editable colour: per-level rows, main backgrounds, character colours and
    /// animation bytes. ReadXml and WriteXml in FullPalette.cs name an XML element after each
    /// public field.
    /// </summary>
    public partial class FullPalette
    {
        /// <summary>
        /// Thirteen rows of 24 bytes each: a leading byte, eight bytes of 0x0F, then five groups of
        /// three. MainWindow uses LevelSelecter.SelectedIndex as the row index and maps entries 0
        /// to 8 to the BG slots, 9 to 17 to the SP slots, and 18 and 19 to the QPaletteB slots.
        /// injectFile reads entries 9 to 11 of row AltMainBG, and World.order picks entries by
        /// index. Changing a row's length therefore shifts all of these mappings and the byte
        /// counts of both file methods.
        /// </summary>
        public byte[][] palettes = 
        {
            new byte[]
                {0x00,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x15,0x1D,0x10,
                0x17,0x0F,0x30,
                0x0F,0x2B,0x30,
                0x15,0x2B,0x30}, //OW Castle

            new byte[]
                {0x01,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                 0x1D,0x2D,0x30,
                 0x1D,0x20,0x10,
                 0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27 }, //Equiv Main Castle

            new byte[]
                {0x08,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x23,0x12,
                0x17,0x07,0x30,
                0x0F,0x37,0x27,
                  0x15,0x37,0x27  }, //Invincible Ground

            new byte[]
                {0x0A,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                 0x1D,0x2D,0x30,
                 0x1D,0x23,0x12,
                 0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x15,0x37,0x27}, //Invincible Ground, No Grass

            new byte[]
                {0x16,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x15,0x1D,0x10,
                0x17,0x0F,0x30,
                 0x0F,0x2B,0x30,
                 0x15,0x2B,0x30}, //OW Ground

            new byte[]
                {0x14,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27}, //Equiv Main Ground, No Grass
             
            new byte[]
                {0x06,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27}, //Equiv Ground

            new byte[]
                {0x03,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x19,0x37,0x27}, //Brown

            new byte[]
                {0x04,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x27,0x16,
                0x17,0x0F,0x30,
                 0x0F,0x2B,0x30,
                 0x1B,0x2B,0x30}, //Island

            new byte[]
                {0x0B,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27}, //Underwater

            new byte[]
                {0x0C,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x00,0x10,0x20,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27}, //Castle

            new byte[]
                {0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x07,0x30,
                 0x0F,0x37,0x27,
                 0x1D,0x07,0x27}, //Ending Scene

            new byte[]
                {0x1F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,0x0F,
                0x1D,0x2D,0x30,
                0x1D,0x20,0x10,
                0x17,0x17,0x07,
                 0x0F,0x37,0x27,
                 0x1D,0x37,0x27} //Letter

        };

        /// <summary>
        /// Turns each byte into two lowercase hex digits and joins them with no separator, so
        /// {0x0F, 0xA0} gives "0fa0" and an empty array yields no characters. The builder is sized
        /// up front to two characters per byte.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Overwrites the level rows, animation, character and mystery fields from a file, working
        /// on the whole file read into memory. mainBGs and AltMainBG are never read here, so they
        /// keep their current values. There is no length check, so a file too short for the offsets
        /// used throws IndexOutOfRangeException, possibly after some rows have already been
        /// overwritten.
        /// </summary>
        public void loadFromFile(String filename)
        {
            byte[] fileBytes = File.ReadAllBytes(filename);

            // First marker check. If the byte at 0x1F804 is not 0x2C, the method returns without a
            // message and every field stays as it was.
            if (fileBytes[0x1F804] != 0x2C)
                return;
            // The row block starts at a high byte taken from the file plus a fixed base. For
            // example, a byte value of 0x02 gives 0x200 + 0x1F861 = 0x1FA61. It is computed before
            // the second marker check, but nothing is read from it until that check passes.
            int palBase = fileBytes[0x1F80D] * 0x100 + 0x1F861;
            // Second marker check: the byte at 0x1F80A must be 0x30. Only locals have been set so
            // far, so returning here also leaves every field untouched.
            int BankNumber = fileBytes[0x1F80A];
            // Running offset across all rows, never reset per row, so rows are read back to back.
            // Row p starts at palBase + 24 * p while each row holds 24 bytes.
            int byteCount = 0;
            if (BankNumber != 0x30)
                return;
            // Reads as many rows as palettes holds and as many bytes per row as that row already
            // has. The current row shapes therefore decide how many bytes are consumed; with 13
            // rows of 24 bytes it reads 312 bytes from palBase.
            for(int p = 0; p<palettes.Length; p++)
            {
               
                for (int i = 0; i < palettes[p].Length; i++)
                {
                    palettes[p][i] = fileBytes[palBase + byteCount];
                    byteCount++;
                }
                // Nine bytes after row 12 are skipped. Row 12 is the last row, so no row reads them.
                if (p == 12)
                    byteCount += 9;
            }
            // Runs once per animation byte, six times with the initializer. The three-byte
            // character arrays are indexed by i % 3, so each of their bytes is read twice from the
            // same offset with the same result. animation must hold at least three bytes for every
            // character byte to be filled.
            for (int i = 0; i < animation.Length; i++)
            {
                // Animation bytes are contiguous from 0x1E575; for example, animation[5] comes
                // from 0x1E57A.
                animation[i] = fileBytes[0x1E575 + i];
                // mario comes from 0x1E637 to 0x1E639 and luigi from 0x1E641 to 0x1E643.
                // injectFile writes the same ranges, so these bytes carry over from one file to
                // another.
                mario[i%3] = fileBytes[0x1E637 + i % 3];
                luigi[i % 3] = fileBytes[0x1E641 + i % 3];
                // koopa comes from 0x1E620 to 0x1E622, and fire from 0x1E61B to 0x1E61D.
                koopa[i % 3] = fileBytes[0x1E620 + i % 3];
                fire[i % 3] = fileBytes[0x1E61B + i % 3];
            }
            // mystery is one byte at 0x1E624, with 0x1E623 between it and the koopa range.
            // injectFile writes it back at the same offset.
            mystery = fileBytes[0x1E624];
        }

        /// <summary>
        /// Patches a file in place: it reads the whole file, changes bytes in the in-memory copy
        /// and saves everything with one WriteAllBytes call at the end. An exception before that
        /// call, such as an AltMainBG beyond the last row, leaves the file on disk unchanged. A
        /// file that fails the checks is left alone without a message. The fields themselves are
        /// only read. Every colour written is masked with 0x3F, so only the low six bits reach the
        /// file; for example, 0x7F is written as 0x3F.
        /// </summary>
        public void injectFile(String filename)
        {
            byte[] fileBytes = File.ReadAllBytes(filename);
            // The length test comes before the two marker reads, and || stops at the first true
            // test, so 0x40010 and 0x40102 are only read when they are in range. With 24-byte rows
            // the highest level-row write is at most 0xFF00 + 0x845C + 0x14A + 0x3DE + 0x18 =
            // 0x1889C, and the highest fixed write is 0x1FA0E. Both lie below 0x40103, so a file
            // passing this test takes every write.
            if (0x7E8C + 0xE >= fileBytes.Length || fileBytes.Length < 0x40103 || fileBytes[0x40010] != 0x4E || fileBytes[0x40102] != 0x55)
                return;
            // Base of the level-row blocks: a high byte from the file at 0x8020, plus 0x845C, plus
            // 22 * 15 = 330. For example, a byte of 0x01 gives 0x100 + 0x845C + 0x14A = 0x86A6.
            int palBase = fileBytes[0x8020] * 0x100 + 0x845C + 22 * 0xF;
            // A 65-byte buffer for the block written from 0x1F804. With 24-byte rows, row 0 fills
            // its first 24 bytes and the other 41 stay zero. Its Length, 0x41, is also written as
            // the count byte in both headers below.
            byte[] outputNonWorld = new byte[0x41];
            for (int i = 0; i < palettes[0].Length; i++)
            {
                outputNonWorld[i] = (byte)((palettes[0][i]) & 0x3f);
            }
            // Only rows 0 to 3 are written here, each into its own 330-byte block; row w starts at
            // palBase + 330 * w + 1. With palBase 0x86A6, row 2 lands at 0x86A6 + 0x294 + 1 =
            // 0x893B.
            for (int w = 0; w < 4; w++)
            {
                int palOffset = 22 * 15 * w;
                // i runs from 1 to the row length, so the file index skips the first byte of each
                // block while i - 1 still reads the row from entry 0. The block's first byte and
                // the bytes past the row keep their old values.
                for (int i = 0x1; i <= palettes[w].Length; i++)
                {
                    fileBytes[palBase + palOffset + i] = (byte)((palettes[w][i-1]) & 0x3f);
                }
            }
            // A new World supplies the order table, which is only read.
            World palWld = new World();
            // palOff starts at row 1, so row 0 never feeds this packing.
            int palOff = 0x1;
            int orderIndex = 0;
            // The loop consumes World.order three indices per group, while three level rows remain
            // before the last row.
            // Each read also moves palOff on to the next level row.
            while (orderIndex < palWld.order.Length && palOff + 3 < palettes.Length)
            {
                // Reset for each group. After the three ORs below it holds only six bits, so it
                // never exceeds 0x3F.
                uint palworld = 0;
                // Only bits 4 and 5 of each chosen entry are kept. They are packed into one value
                // at three different shifts. An entry of 0x30 adds 0x0C, then 0x03, then 0x30
                // unshifted.
                palworld = palworld | (byte)((((palettes[palOff++][palWld.order[orderIndex++]]) & 0x30) >> 2));
                palworld = palworld | (byte)((((palettes[palOff++][palWld.order[orderIndex++]]) & 0x30) >> 4));
                // Worked group: entries 0x30, 0x10 and 0x20 give 0x0C | 0x01 | 0x20 = 0x2D.
                palworld = palworld | (byte)(((palettes[palOff++][palWld.order[orderIndex++]]) & 0x30));
                // The packed value is written as three bytes, low byte last, with p = 2 taking the
                // low byte. After each group orderIndex has already advanced by 3, so the first
                // group lands at 0x1E667 + 3.
                for (int p = 2; p >= 0; p--)
                {
                    // Because palworld is at most 0x3F, the bytes for p = 1 and p = 0 are always
                    // zero, so each group writes 00, 00 and then its packed value. With 13 rows
                    // the three groups fill 0x1E66A to 0x1E672.
                    fileBytes[0x1E667 + (orderIndex / 3) * 3 + p] = (byte)(palworld & 0xff);
                    palworld = palworld >> 8;
                }
            }
            // A three-byte header comes before the 65-byte block: 0x3F, 0x00 and the block length.
            fileBytes[0x1F800] = 0x3F; //Background
            fileBytes[0x1F801] = 0x00;
            fileBytes[0x1F802] = (byte)(outputNonWorld.Length);
            int i2 = 0;
            // Copies the buffer to 0x1F804 through 0x1F844. i2 ends at 65, and the writes below
            // use it to find the end of that block.
            while (i2 < outputNonWorld.Length)
            {
                fileBytes[0x1F804 + i2] = outputNonWorld[i2];
                i2++;
            }
            // The second header starts three bytes after the block, at 0x1F804 + 0x41 + 3 =
            // 0x1F848, so 0x1F845 to 0x1F847 keep their old values.
            fileBytes[i2 + 0x1F804 + 3] = 0x3f; //Foreground
            fileBytes[i2 + 0x1F804 + 4] = 0x09;
            fileBytes[i2 + 0x1F804 + 5] = ((byte)outputNonWorld.Length);
            // These three colours come from entries 9 to 11 of row AltMainBG and go to 0x1F84B to
            // 0x1F84D. With AltMainBG at 0x0C and 13 rows, that is the last row.
            fileBytes[i2 + 0x1F804 + 6] = (byte)(palettes[AltMainBG][9] & 0x3f);
            fileBytes[i2 + 0x1F804 + 7] = (byte)(palettes[AltMainBG][10] & 0x3f);
            fileBytes[i2 + 0x1F804 + 8] = (byte)(palettes[AltMainBG][11] & 0x3f);
            // 0x2C lands at 0x1F84E. 0x1F84F and 0x1F850 are skipped, and the next line clears
            // 0x1F851.
            fileBytes[i2 + 0x1F804 + 9] = 0x2c; //Variable and Castle Indicator
            fileBytes[i2 + 0x1F804 + 0xc] = 0x00;
            // Mirrors the read loop in loadFromFile with the same offsets, so values loaded from
            // one file and injected into another carry over. Each character byte is written twice
            // with the same value.
            for (int i = 0; i < animation.Length; i++)
            {
                fileBytes[0x1E575 + i] = animation[i];
                fileBytes[0x1E637 + i % 3] = mario[i % 3];
                fileBytes[0x1E641 + i % 3] = luigi[i % 3];
                fileBytes[0x1E620 + i % 3] = koopa[i % 3];
                fileBytes[0x1E61B + i % 3] = fire[i % 3];
            }
            fileBytes[0x1E624] = mystery;
            // Clears one byte at 0x1FA0E, and the next line clears 0x7E9A. The guard above already
            // checked that 0x7E9A lies inside the file.
            fileBytes[0x1FA0E] = 0x00;
            fileBytes[0x7E8C + 0xE] = 0x00;
            // This is the only disk write; it replaces the contents of the same file that was
            // read.
            File.WriteAllBytes(filename, fileBytes);
        }

        /// <summary>
        /// Row index whose entries 9 to 11 injectFile writes after the second header. It must be
        /// below palettes.Length, or injectFile throws before saving. loadFromFile does not set it.
        /// </summary>
        public byte AltMainBG = 0x0C;

        /// <summary>
        /// A single byte stored at 0x1E624 by both loadFromFile and injectFile.
        /// </summary>
        public byte mystery = 0;

        public byte[] mockPalettes = new byte[61];

        /// <summary>
        /// Each character array holds three bytes. The file loops index them 0 to 2 by i % 3, and
        /// MainWindow indexes them by slot number minus one.
        /// </summary>
        public byte[] mario = new byte[] { 0x27, 0x16, 0x30 };
        public byte[] luigi = new byte[] { 0x1A, 0x2A, 0x30 };
        public byte[] koopa = new byte[] { 0x1A, 0x37, 0x16 };
        public byte[] fire = new byte[] { 0x27, 0x15, 0x30 };
        /// <summary>
        /// One byte per LevelSelecter index, edited through MainButton and shown by refreshScreen.
        /// Neither file method reads or writes it.
        /// </summary>
        public byte[] mainBGs = new byte[] { 0x18, 0x18, 0x02, 0x12, 0x06, 0x16, 0x26, 0x0E, 0x12, 0x28, 0x18, 0x23 };

        /// <summary>
        /// Six bytes stored contiguously from 0x1E575. MainWindow edits them in three linked groups
        /// (entries 0 to 2 together, 3 and 5 together, and 4 alone) and shows entries 2, 3 and 4.
        /// Its length also sets how many times both file loops run.
        /// </summary>
        public byte[] animation = new byte[] { 0x29, 0x27, 0x17, 0x27, 0x17, 0x27 };

        /// <summary>
        /// An XML document holding a complete set of values in the element layout named in the
        /// class summary. It has one palettes element per row, with one byte element per entry in
        /// decimal, and space-separated decimal lists for the one-dimensional arrays. Its numbers
        /// are not all equal to the field initializers. Row 0 holds 1 and 18 at entries 3 and 4,
        /// where the initializer holds 0x0F, and mainBGs starts with 41 rather than 0x18.
        /// </summary>
        public const string initialState = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                            "<FullPalette xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                                            "<palettes>" +
                                            "<byte>0</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>1</byte>" +
                                            "<byte>18</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte> " +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>21</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>21</byte>" +
                                            "<byte>43</byte>" +
                                            "<byte>48</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>1</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte> " +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>8</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte> " +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>35</byte>" +
                                            "<byte>18</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>39</byte> " +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>10</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte> " +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>35</byte>" +
                                            "<byte>18</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>22</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>21</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>43</byte>" +
                                            "<byte>48</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>20</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>6</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte> " +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>3</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>25</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>4</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>22</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>27</byte>" +
                                            "<byte>43</byte>" +
                                            "<byte>48</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>11</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte> " +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>12</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>0</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<palettes>" +
                                            "<byte>31</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>45</byte>" +
                                            "<byte>48</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>32</byte>" +
                                            "<byte>16</byte> " +
                                            "<byte>23</byte>" +
                                            "<byte>23</byte>" +
                                            "<byte>7</byte>" +
                                            "<byte>15</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "<byte>29</byte>" +
                                            "<byte>55</byte>" +
                                            "<byte>39</byte>" +
                                            "</palettes>" +
                                            "<mainBGs>41 41 2 18 6 22 38 15 18 48 27 8</mainBGs>" +
                                            "<animation>53 55 39 55 39 55</animation>" +
                                            "<mario>39 22 48</mario>" +
                                            "<luigi>26 42 48</luigi>" +
                                            "<koopa>26 55 22</koopa>" +
                                            "<fire>39 21 48</fire>" +
                                            "<mystery>0</mystery>" +
                                            "<AltMainBG>12</AltMainBG>" +
                                            "</FullPalette>";

    }
}
