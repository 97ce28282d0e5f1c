/*
 * Builds the stride list for one row walked west: m_nHorizontal - 1 steps of negative device
 * width, closed by a default vector.
 */
namespace MagicTT
{
    class WestPattern : PsdlPattern
    {
        public WestPattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nHorizontal;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        // n[W->]n{[B]W}
        public override void GeneratePattern()
        {
            int nVectorCount = 0;
            for (int w = 0; w < m_nHorizontal - 1; w++)
            {
                // A wall of 300 over a device of 100 gives (-100, 0) twice, then the terminator at
                // index 2.
                m_pVectors[nVectorCount++] = new Vector(-m_deviceSize.Width, 0);
            }
            m_pVectors[nVectorCount++] = default(Vector);
        }
    }
}
