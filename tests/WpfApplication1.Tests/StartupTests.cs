/*
 * Deserializes the embedded default palette the way the window does at start-up and checks its
 * array sizes and a few known values. It then confirms that every value drawn at start has a
 * button of the same name in MainWindow.xaml.
 */
using Xunit;

namespace WpfApplication1.Tests
{
    public class StartupTests
    {
        [Fact]
        public void EmbeddedPaletteLoadsAndEveryValueDrawnAtStartHasAGridButton()
        {
            FullPalette pal = Window.startUp();

            Assert.Equal(13, pal.palettes.Length);
            Assert.Equal(24, pal.palettes[0].Length);
            Assert.Equal(12, pal.mainBGs.Length);
            Assert.Equal(41, pal.mainBGs[0]);
            Assert.Equal(6, pal.animation.Length);
            Assert.Equal(new byte[] { 39, 22, 48 }, pal.mario);
            Assert.Equal(12, pal.AltMainBG);

            var grid = Window.gridNames();
            // Only the first 20 of row 0's 24 values are drawn at start, so only those need a
            // button.
            for (int i = 0; i < 20; i++)
                Window.assertHasButton(grid, pal.palettes[0][i]);
            Window.assertHasButton(grid, pal.mainBGs[0]);
            for (int i = 0; i < 3; i++)
            {
                Window.assertHasButton(grid, pal.mario[i]);
                Window.assertHasButton(grid, pal.luigi[i]);
                Window.assertHasButton(grid, pal.koopa[i]);
                Window.assertHasButton(grid, pal.fire[i]);
                // Of the six animation bytes, only indices 2 to 4 are checked against the grid.
                Window.assertHasButton(grid, pal.animation[i + 2]);
            }
        }
    }
}
