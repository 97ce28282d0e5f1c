using System.Xml;

namespace MagicTT
{
    partial class TranslationTable
    {
        /// <summary>
        /// Places each child of element at the running position, then moves the position on by the
        /// child's "next" stride; a child's own children start at its position, and an element
        /// with no children is one module of its w by h.
        /// </summary>
        private void WriteTable(XmlElement element, uint x, uint y)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                if (child.HasChildNodes)
                {
                    WriteTable(child, x, y);
                }
                else
                {
                    WriteMod(x, y, SizeOf(child, "w"), SizeOf(child, "h"));
                }
                Vector next;
                if (Vector.TryParse(child.GetAttribute("next"), out next))
                {
                    x += (uint)next.X;
                    y += (uint)next.Y;
                }
            }
        }

        private static uint SizeOf(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? System.Convert.ToUInt32(element.GetAttribute(name)) : 1;
        }

        /// <summary>
        /// Gives each cell of the module, row by row, the next place in the data stream.
        /// </summary>
        private void WriteMod(uint x, uint y, uint w, uint h)
        {
            for (uint row = 0; row < h; ++row)
            {
                for (uint column = 0; column < w; ++column)
                {
                    tableArray[y + row][x + column] = tableAddress++;
                }
            }
        }
    }
}
