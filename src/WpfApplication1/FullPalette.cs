/*
 * Implements IXmlSerializable by hand so FullPalette round-trips through XML in a fixed layout.
 * ReadXml loads the whole wrapper element as an XElement. It turns each palettes child into one
 * byte row, and each other recognised child into a byte array through readList or a single byte
 * through byte.Parse, skipping unknown names. WriteXml writes only the children, palettes rows
 * first, because the serializer writes the wrapper itself. A value byte.Parse rejects throws
 * midway, leaving fields read before it already replaced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows;

namespace WpfApplication1
{
    public partial class FullPalette : IXmlSerializable
    {
        public FullPalette()
        {
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the layout of Resources._default: one palettes element of byte elements per row,
        /// the other arrays as decimals separated by spaces. A missing element leaves its field.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // ReadFrom consumes the reader's current element, wrapper included, and leaves the
            // reader after it, so the reader must be positioned on an element.
            XElement root = (XElement)XNode.ReadFrom(reader);
            List<byte[]> rows = new List<byte[]>();
            foreach (XElement element in root.Elements())
            {
                string name = element.Name.LocalName;
                if (name == "palettes")
                {
                    List<byte> row = new List<byte>();
                    foreach (XElement value in element.Elements())
                    {
                        // Each child's text must be a decimal from 0 to 255; the child's own name
                        // is not checked.
                        row.Add(byte.Parse(value.Value));
                    }
                    rows.Add(row.ToArray());
                }
                else if (name == "mainBGs")
                    mainBGs = readList(element.Value);
                else if (name == "animation")
                    animation = readList(element.Value);
                else if (name == "mario")
                    mario = readList(element.Value);
                else if (name == "luigi")
                    luigi = readList(element.Value);
                else if (name == "koopa")
                    koopa = readList(element.Value);
                else if (name == "fire")
                    fire = readList(element.Value);
                else if (name == "mystery")
                    mystery = byte.Parse(element.Value);
                else if (name == "AltMainBG")
                    AltMainBG = byte.Parse(element.Value);
            }
            // The palettes array is replaced as a whole, so rows read here never merge with rows
            // already held.
            if (rows.Count > 0)
                palettes = rows.ToArray();
        }

        private static byte[] readList(String text)
        {
            // RemoveEmptyEntries absorbs repeated or trailing spaces, e.g. "1  2 " gives {1, 2},
            // and an empty text gives an empty array.
            String[] values = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] list = new byte[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                list[i] = byte.Parse(values[i]);
            }
            return list;
        }

        /// <summary>
        /// Writes the same layout that ReadXml reads, so an exported palette imports again.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            for (int p = 0; p < palettes.Length; p++)
            {
                writer.WriteStartElement("palettes");
                for (int i = 0; i < palettes[p].Length; i++)
                {
                    writer.WriteElementString("byte", palettes[p][i].ToString());
                }
                writer.WriteEndElement();
            }
            // String.Join over a byte array writes its decimal values, e.g. {1, 2, 3} becomes "1 2
            // 3", the form readList splits back.
            writer.WriteElementString("mainBGs", String.Join(" ", mainBGs));
            writer.WriteElementString("animation", String.Join(" ", animation));
            writer.WriteElementString("mario", String.Join(" ", mario));
            writer.WriteElementString("luigi", String.Join(" ", luigi));
            writer.WriteElementString("koopa", String.Join(" ", koopa));
            writer.WriteElementString("fire", String.Join(" ", fire));
            writer.WriteElementString("mystery", mystery.ToString());
            writer.WriteElementString("AltMainBG", AltMainBG.ToString());
        }
    }
}
