namespace MagicTT
{
    /// <summary>
    /// Node record of one port: the port number, followed by the MLC words that the table
    /// generators append to dataList.
    /// </summary>
    class NodeHeader : HexHeaderRecord
    {
        public NodeHeader()
            : base(0)
        {
            InitializeList(1);
        }

        public int Port
        {
            get
            {
                return dataList[0];
            }
            set
            {
                dataList[0] = value;
            }
        }
    }
}
