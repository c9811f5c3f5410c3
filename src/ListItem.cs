/*
 * Pairs a byte id with display text, which ToString returns so a ListBox shows it.
 */
namespace EmuPSS
{
    public class ListItem
    {
        public string Display;
        public byte Id;

        public ListItem(string text, byte id)
        {
            Display = text;
            Id = id;
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
