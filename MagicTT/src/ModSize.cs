namespace MagicTT
{
    /// <summary>
    /// Size of one module of a sign type, in the units of the sign's size.
    /// </summary>
    class ModSize
    {
        public int Width;
        public int Height;

        public ModSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
