using System.Collections.Generic;

namespace MagicTT
{
    /// <summary>
    /// {W}[N{E}]{W}[2{S}]{E}[S{W}]{E}[2{S}]: the rows are taken four at a time, in the order
    /// second row westward, first row westward, third row eastward, fourth row eastward; one
    /// stride per device and a zero stride after the last.
    /// </summary>
    class HD16Pattern : PsdlPattern
    {
        // Row of a block of four and whether it is crossed westward, in the order visited.
        private static readonly int[] blockRows = { 1, 0, 2, 3 };
        private static readonly bool[] blockWestward = { true, true, false, false };

        public HD16Pattern(CubeSize deviceSize, CubeSize parentSize)
            : base(deviceSize, parentSize)
        {
            m_nVectorCount = m_nHorizontal * m_nVertical;
            m_pVectors = new Vector[m_nVectorCount];
            GeneratePattern();
        }

        public override void GeneratePattern()
        {
            List<int> columns = new List<int>();
            List<int> rows = new List<int>();
            for (int block = 0; block < m_nVertical; block += 4)
            {
                for (int i = 0; i < blockRows.Length; i++)
                {
                    int row = block + blockRows[i];
                    if (row >= m_nVertical)
                    {
                        continue;
                    }
                    for (int w = 0; w < m_nHorizontal; w++)
                    {
                        columns.Add(blockWestward[i] ? m_nHorizontal - 1 - w : w);
                        rows.Add(row);
                    }
                }
            }
            for (int i = 0; i + 1 < columns.Count; i++)
            {
                m_pVectors[i] = new Vector((columns[i + 1] - columns[i]) * m_deviceSize.Width, (rows[i + 1] - rows[i]) * m_deviceSize.Height);
            }
            if (columns.Count > 0)
            {
                m_pVectors[columns.Count - 1] = default(Vector);
            }
        }
    }
}
