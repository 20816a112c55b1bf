/*
 * Pairs a display Name with a Value string as two settable properties.
 */
namespace WpfApplication1
{
    class ComboBoxItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
