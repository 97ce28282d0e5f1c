namespace MagicTT
{
    /// <summary>
    /// Closes a block of header records: a header record that carries no data words.
    /// </summary>
    class HexTerminatorRecord : HexHeaderRecord
    {
        public HexTerminatorRecord()
            : base(0)
        {
        }
    }
}
