/*
 * Builds the stride list for a single column walked north: m_nVertical - 1 steps of negative
 * device height, followed by a default vector as terminator.
 */
namespace MagicTT
{
    class NorthPattern : PsdlPattern
    {
        public NorthPattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nVertical;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        // n[N->]n{[B]N}
        public override void GeneratePattern()
        {
            int nVectorCount = 0;
            for (int h = 0; h < m_nVertical - 1; h++)
            {
                // Negative y moves upward, so a wall of 300 over a device of 100 gives (0, -100)
                // twice.
                m_pVectors[nVectorCount++] = new Vector(0, -m_deviceSize.Height);
            }
            m_pVectors[nVectorCount++] = default(Vector);
        }
    }
}
