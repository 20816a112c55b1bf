/*
 * Holds thirty row-entry indexes that injectFile reads to pick packed palette bits.
 */
namespace WpfApplication1
{
    public class World
    {
        public byte[] order = new byte[30] { 13, 22, 7, 16, 10, 0, 13, 15, 0, 25, 25, 17, 13, 22, 7, 16, 10, 1, 13, 22, 6, 21, 12, 21, 13, 22, 7, 16, 10, 2 };
    }
}
