using System.Collections.Generic;
using System.IO;

namespace MagicTT {
	/// <summary>
	/// Passes empty data to the base, then fills dataList itself, so every value given to the
	/// constructor lands in dataList.
	/// </summary>
	internal class HexDataRecord : HexRecord {
		/// <summary> Hexデータレコード </summary>
		/// <param name="address"> 開始address </param>
		/// <param name="data"> 挿入data </param>
		public HexDataRecord(int address, params int[] data) : base(address, 0, new int[0]) {
			this.dataList = new List<int>(data.Length);
			for (var i = 0; i < data.Length; i++) {
				this.dataList.Add(data[i]);
			}
		}

		/// <summary> 本当の書き込み部分。バイナリデータの変換とチェックサムの計算 </summary>
		/// <param name="outStream"> 出力ストリーム </param>
		/// <param name="checksum"> チェックサム保存 </param>
		protected override void WriteData(Stream outStream, ref int checksum) {
			var writer = new WriteHexData(outStream, 6);
			for (var i = 0; i < this.dataList.Count; i++) {
				writer.WriteSingleData(this.dataList[i]);
			}
			// Adds to the caller's running checksum rather than replacing it, so several records
			// can add up into one total.
			checksum += writer.Checksum;
		}
	}
}
