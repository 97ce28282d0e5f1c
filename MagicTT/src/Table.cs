/*
 * Holds a fixed-size grid of 64-bit cells as a jagged array of heightTable rows, each widthTable
 * entries long; subclasses size it through CreateTable and read cells by row first, then column.
 */
using System;

namespace MagicTT
{
    class Table
    {
        protected UInt32 widthTable;
        protected UInt32 heightTable;
        protected UInt64[][] tableArray;

        /// <summary>
        /// tableArray stays null until CreateTable runs.
        /// </summary>
        public Table()
        {
            widthTable = 0;
            heightTable = 0;
        }
        public Table(UInt32 width, UInt32 height)
        {
            CreateTable(width, height);
        }
        public UInt64 TableArray(UInt64 firstIndex, UInt64 secondIndex)
        {
                return tableArray[firstIndex][secondIndex];
        }
        public UInt64 TableIndex(UInt32 i, UInt32 j)
        {
            return tableArray[i][j];
        }

        public UInt32 GetWidth
        {
            get
            {
                return widthTable;
            }
        }
        public UInt32 GetHeight
        {
            get
            {
                return heightTable;
            }
        }

        /// <summary>
        /// Replaces any previous contents, and every cell starts at zero; CreateTable(2, 3) gives 3
        /// rows of 2 columns.
        /// </summary>
        protected void CreateTable(UInt32 width, UInt32 height)
        {
            widthTable = width;
            heightTable = height;
            tableArray = new UInt64[heightTable][];
            for (int i = 0; i < (int)heightTable; ++i)
            {
                tableArray[i] = new UInt64[widthTable];
            }
        }
    }
}
