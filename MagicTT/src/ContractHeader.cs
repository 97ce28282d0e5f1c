namespace MagicTT {
	internal class ContractHeader : HexHeaderRecord {
		// 明示的なコンストラクタ
		public ContractHeader() : base(0, new int[0]) {
		}

		/// <summary> コンストラクタ </summary>
		/// <param name="address"> 開始address </param>
		/// <param name="contract"> 仕様を示す文字列 </param>
		/// <param name="ed"> 作成者を示す文字列 </param>
		public ContractHeader(ref int address, string contract, string ed) : base(address, new int[0]) {
			Set(contract, ed);
			// Runs after Set so the length covers both strings, which moves the caller's address
			// past this header for the next record.
			address += (int)GetLength;
		}

		/// <summary> 仕様、作成者 </summary>
		/// <param name="contract"> 仕様を示す文字列 </param>
		/// <param name="ed"> 作成者を示す文字列 </param>
		public void Set(string contract, string ed) {
			// Clearing first means a repeated Set replaces the text instead of appending to it.
			this.dataList.Clear();
			WriteHexData.WriteHexString(this.dataList, contract);
			WriteHexData.WriteHexString(this.dataList, ed);
		}
	}
}
