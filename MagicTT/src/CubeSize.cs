/*
 * Holds a plain width, height and depth triple. The constructors build an empty size, copy another
 * instance field by field, or set two or three dimensions, with depth left at zero when only two
 * are given.
 */
namespace MagicTT
{
    // characterizes general properties of 2D(3D structures)
    class CubeSize
    {
        #region Public Instance Fields
        public int Width;
        public int Height;
        public int Depth;
        #endregion

        #region Constructors
        public CubeSize()
        {
            Width = 0;
            Height = 0;
            Depth = 0;
        }

        public CubeSize(CubeSize cubeSize)
        {
            Width = cubeSize.Width;
            Height = cubeSize.Height;
            Depth = cubeSize.Depth;
        }

        public CubeSize(int width, int height)
        {
            Width = width;
            Height = height;
            Depth = 0;
        }

        public CubeSize(int width, int height, int depth)
        {
            Width = width;
            Height = height;
            Depth = depth;
        }
        #endregion
    }
}
