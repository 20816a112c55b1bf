using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace WpfApplication1
{
    /// <summary>
    /// Color bytes for one ROM image, read from and written back to fixed file offsets.
    /// </summary>
    public class FullPalette
    {
        public byte[] mainBGs = new byte[4];
        /// <summary>
        /// Each entry is 20 bytes: 0-17 come from the block at 3255, 18-19 from the block at 2531.
        /// </summary>
        public List<byte[]> palettes = new List<byte[]>();
        public byte[] mario = new byte[3];
        public byte[] luigi = new byte[3];
        public byte[] koopa = new byte[3];
        public byte[] fire = new byte[3];
        public byte[] animation = new byte[6];

        public FullPalette()
        {
        }

        /// <summary>
        /// Offsets and walk order must stay identical to injectFile, or edits land on the wrong
        /// bytes.
        /// </summary>
        public void loadFromFile(String Filename)
        {
            FileStream fstream = File.Open(Filename, FileMode.Open);
            // ReadByte returns -1 past end of file, which the cast stores as 255.
            fstream.Position = 1503;
            for (int i = 0; i < 4; i++)
            {
                mainBGs[i] = (byte)fstream.ReadByte();
            }
            fstream.Position = 3255;
            for (int i = 0; i < 4; i++)
            {
                palettes.Add(new byte[20]);
                int cap = 0;
                int count = 0;
                // Walks 32 bytes to collect 18 values: skips every fourth byte (count 0, 4, 8…)
                // and counts 12 to 20. For example, counts 1-3, 5-7, 9-11, 21-23, 25-27 and 29-31
                // are kept.
                while (cap < 18)
                {
                    if (count % 4 != 0 && (count<12 || count>20))
                    {
                        palettes[i][cap] = (byte)fstream.ReadByte();
                        cap++;
                    }
                    else
                    {
                        // Reads only to advance the stream past a byte that is not stored.
                        int z = fstream.ReadByte();
                    }
                    count++;
                }
                // 32 walked bytes plus these 4 give each palette a 36-byte stride from 3255.
                fstream.Position = fstream.Position + 4;
            }
            fstream.Position = 2531;
            // Two bytes per palette, then two skipped, so palette i starts at 2531 + 4*i.
            for (int i = 0; i < 4; i++)
            {
                palettes[i][18] = (byte)fstream.ReadByte();
                palettes[i][19] = (byte)fstream.ReadByte();
                fstream.Position = fstream.Position + 2;
            }
            fstream.Position = 2515;
            for (int i = 0; i < 5; i++)
            {
                animation[i] = (byte)fstream.ReadByte();
            }
            fstream.Position = 3424;
            koopa[0] = (byte)fstream.ReadByte();
            koopa[1] = (byte)fstream.ReadByte();
            koopa[2] = (byte)fstream.ReadByte();
            fstream.Position = 1512;
            mario[0] = (byte)fstream.ReadByte();
            mario[1] = (byte)fstream.ReadByte();
            mario[2] = (byte)fstream.ReadByte();
            fstream.Position = 1516;
            luigi[0] = (byte)fstream.ReadByte();
            luigi[1] = (byte)fstream.ReadByte();
            luigi[2] = (byte)fstream.ReadByte();
            fstream.Position = 1520;
            fire[0] = (byte)fstream.ReadByte();
            fire[1] = (byte)fstream.ReadByte();
            fire[2] = (byte)fstream.ReadByte();
            fstream.Close();
        }

        /// <summary>
        /// Overwrites bytes in place and never changes file length. Every array must already be
        /// filled, or the palette indexing throws.
        /// </summary>
        public void injectFile(String Filename)
        {
            FileStream fstream = File.Open(Filename, FileMode.Open);
            fstream.Position = 1503;
            for (int i = 0; i < 4; i++)
            {
                fstream.WriteByte(mainBGs[i]);
            }
            fstream.Position = 3255;
            for (int i = 0; i < 4; i++)
            {
                int cap = 0;
                int count = 0;
                while (cap < 18)
                {
                    if (count % 4 != 0 && (count<12 || count>20))
                    {
                        fstream.WriteByte(palettes[i][cap]);
                        cap++;
                    }
                    else
                    {
                        // Skips the byte without writing, leaving the file's value there.
                        fstream.Position = fstream.Position + 1;
                    }
                    count++;
                }
                // Keeps the same 36-byte stride as loadFromFile.
                fstream.Position = fstream.Position + 4;
            }
            fstream.Position = 2531;
            for (int i = 0; i < 4; i++)
            {
                fstream.WriteByte(palettes[i][18]);
                fstream.WriteByte(palettes[i][19]);
                fstream.Position = fstream.Position + 2;
            }
            fstream.Position = 2515;
            for (int i = 0; i < 5; i++)
            {
                fstream.WriteByte(animation[i]);
            }
            fstream.Position = 3424;
            fstream.WriteByte(koopa[0]);
            fstream.WriteByte(koopa[1]);
            fstream.WriteByte(koopa[2]);
            fstream.Position = 1512;
            fstream.WriteByte(mario[0]);
            fstream.WriteByte(mario[1]);
            fstream.WriteByte(mario[2]);
            fstream.Position = 1516;
            fstream.WriteByte(luigi[0]);
            fstream.WriteByte(luigi[1]);
            fstream.WriteByte(luigi[2]);
            fstream.Position = 1520;
            fstream.WriteByte(fire[0]);
            fstream.WriteByte(fire[1]);
            fstream.WriteByte(fire[2]);
            fstream.Close();
        }
    }
}
