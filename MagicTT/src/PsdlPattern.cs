namespace MagicTT
{
    /// <summary>
    /// Base for tiling orders: holds one stride per device, giving the offset from that device to
    /// the next one visited; subclasses size and fill m_pVectors in their constructors.
    /// </summary>
    class PsdlPattern
    {
        // member variables
        public CubeSize                 m_deviceSize;   // size of XFP/de10p device Video Wall
        public CubeSize                 m_parentSize;     // size of video wall
        public int                      m_nHorizontal;    // video wall width / device width
        public int                      m_nVertical;      // video wall height / device height
        public int                      m_nVectorCount;   // count of strides between devices
        public Vector[]                 m_pVectors;       // array of strides between device

        // constructor
        public PsdlPattern(CubeSize deviceSize, CubeSize parentSize)
        {
            m_pVectors = null;
            m_deviceSize = deviceSize;
            m_parentSize = parentSize;
            // Integer division drops any remainder, so a wall 1000 wide with 300-wide devices
            // gives 3 columns; a zero device width throws DivideByZeroException.
            m_nHorizontal = m_parentSize.Width / m_deviceSize.Width;
            m_nVertical = m_parentSize.Height / m_deviceSize.Height;
        }

        // patterns override this
        public virtual void GeneratePattern()
        {
            return;
        }

        public Vector[] GetVectors()
        {
            return m_pVectors;
        }
    }

    class RowByRowPattern : PsdlPattern
    {
        public RowByRowPattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            // One stride per device; the last slot holds the default vector, marking the end of
            // the sequence.
            m_nVectorCount = m_nHorizontal * m_nVertical;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        // n[(E->]n{[E]N} => n[(CE->]
        public override void GeneratePattern()
        {
            int nVectorCount = 0;
            for (int h = 0; h < m_nVertical; h++)
            {
                for (int w = 0; w < m_nHorizontal - 1; w++)
                {
                    m_pVectors[nVectorCount++] = new Vector(m_deviceSize.Width, 0);
                }
                if (h < m_nVertical - 1)
                {
                    // Carriage return: steps back from the last column to the first and down one
                    // row, e.g. wall 300 (or 350), device 100 gives (-200, 100).
                    m_pVectors[nVectorCount++] = new Vector(-((m_nHorizontal - 1) * m_deviceSize.Width), m_deviceSize.Height);
                }
            }
            // Terminating stride for the last device; with zero rows or columns this index is out
            // of range and throws.
            m_pVectors[nVectorCount++] = default(Vector);
        }
    }


}
