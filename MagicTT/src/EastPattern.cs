/*
 * Builds the stride list for a single row walked east: one step of device width between
 * neighbouring columns, then a terminating default vector.
 */
namespace MagicTT
{
    class EastPattern : PsdlPattern
    {
        public EastPattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nHorizontal;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        // n[E->]n{[B]E}
        public override void GeneratePattern()
        {
            int nVectorCount = 0;
            for (int w = 0; w < m_nHorizontal - 1; w++)
            {
                m_pVectors[nVectorCount++] = new Vector(m_deviceSize.Width, 0);
            }
            // This check keeps the terminator out of an empty array: a wall of 50 over a device of
            // 100 gives zero columns and no vectors.
            if (m_nHorizontal > 0)
            {
                m_pVectors[nVectorCount++] = default(Vector);
            }
        }
    }
}
