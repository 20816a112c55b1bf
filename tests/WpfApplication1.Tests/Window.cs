using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Xunit;

namespace WpfApplication1.Tests
{
    /// <summary>
    /// What the window does with the palette, without WPF: the start-up deserialization and the
    /// grid's button names that refreshScreen and loadIndependents look up.
    /// </summary>
    static class Window
    {
        public static FullPalette startUp()
        {
            XmlSerializer dpal = new XmlSerializer(typeof(FullPalette));
            return (FullPalette)dpal.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(SuperPaletteBros.Properties.Resources._default)));
        }

        public static HashSet<string> gridNames()
        {
            string xaml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "MainWindow.xaml"));
            HashSet<string> names = new HashSet<string>();
            foreach (Match m in Regex.Matches(xaml, "x:Name=\"(p[0-9A-F]{2})\""))
                names.Add(m.Groups[1].Value);
            return names;
        }

        public static void assertHasButton(HashSet<string> grid, byte value)
        {
            Assert.Contains("p" + value.ToString("X2"), grid);
        }
    }
}
