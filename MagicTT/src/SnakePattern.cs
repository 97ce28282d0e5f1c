/*
 * Fills the vector array with the steps of a serpentine walk over a grid of devices, one vector
 * per device.
 */
namespace MagicTT
{
    class SnakePattern : PsdlPattern
    {
        public SnakePattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nHorizontal * m_nVertical;
            m_pVectors = new Vector[m_nVectorCount];

            GeneratePattern();
        }
        public override void GeneratePattern()
        {
            int vector = 0;
            int direction = 1;

            // Each row gets one-device horizontal steps whose direction flips per row, then a step
            // down except after the last row. A final 0,0 closes the walk, so a 3 by 2 grid yields
            // six vectors.
            for (int j = 0; j < m_nVertical; ++j)
            {
                for (int i = 0; i < m_nHorizontal - 1; ++i)
                {
                    m_pVectors[vector++] = new Vector(m_deviceSize.Width * direction, 0);
                }
                if (j < m_nVertical - 1)
                {
                    m_pVectors[vector++] = new Vector(0, m_deviceSize.Height);
                }

                direction *= -1;
            }

            m_pVectors[vector++] = new Vector(0, 0);
        }
    }
}
