/*
 * Produces the relative moves that trace a device grid column by column, reversing the vertical
 * direction in each column and ending with a (0, 0) terminator.
 */
namespace MagicTT
{
    class VerticalZigZagPattern : PsdlPattern
    {
        public VerticalZigZagPattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nHorizontal * m_nVertical;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        /// <summary>
        /// H * (V - 1) vertical moves, H - 1 column steps and the terminator make H * V vectors,
        /// the array size. For 2 columns of 3: +h, +h, +w, -h, -h, (0, 0).
        /// </summary>
        public override void GeneratePattern()
        {
            int yFactor = 1;
            int count = 0;
            for (int i = 0; i < m_nHorizontal; ++i)
            {
                for (int j = 0; j < m_nVertical-1; ++j)
                {
                    m_pVectors[count++] = new Vector(0, m_deviceSize.Height * yFactor);
                }

                if (i < m_nHorizontal - 1)
                {
                    m_pVectors[count++] = new Vector(m_deviceSize.Width, 0);
                }

                yFactor *= -1;  // zigzag, so reverse the direction of the next column
            }
            m_pVectors[count++] = new Vector(0, 0);

        }
    }
}
