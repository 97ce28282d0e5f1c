/*
 * Fills the vector array with a row-by-row walk over device cells: each row steps right one device
 * width at a time, then jumps back to the row start and down one device height, and a zero vector
 * ends the list.
 */
namespace MagicTT {
	/// <summary> ZigZagのパターン </summary>
	internal class ZigZagPattern : PsdlPattern	{
		/// <summary> コンストラクタ </summary>
		/// <param name="deviceSize"> 分割する基本領域 </param>
		/// <param name="parentSize"> 分割元となる領域 </param>
		public ZigZagPattern(CubeSize deviceSize, CubeSize parentSize) : base(deviceSize, parentSize) {
			this.m_nVectorCount = this.m_nHorizontal * this.m_nVertical;
			this.m_pVectors = new Vector[this.m_nVectorCount];
			GeneratePattern();
		}

		#region Implementation of PsdlPattern

		/// <summary> パターン生成 </summary>
		public override void GeneratePattern() {
			int index = 0;
			for (int y = 0; y < this.m_nVertical; y++) {
				for (int x = 0; x < this.m_nHorizontal - 1; x++) {
					this.m_pVectors[index++] = new Vector(this.m_deviceSize.Width, 0);
				}
				if (y < this.m_nVertical - 1) {
					this.m_pVectors[index++] = new Vector(-((this.m_nHorizontal - 1) * this.m_deviceSize.Width), this.m_deviceSize.Height);
				}
			}
			// Row steps V*(H-1), V-1 returns and this closing vector add up to exactly H*V; e.g.
			// 3x2 gives 4+1+1=6.
			this.m_pVectors[index++] = new Vector();
		}

		#endregion
	}
}
