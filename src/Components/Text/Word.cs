namespace Norvovex.Components.Text
{
    /// <summary>
    /// One word of a block, with the part of the block's time it takes (ms).
    /// </summary>
    public sealed class Word
    {
        public string Value { get; }

        public int Length
        {
            get { return this.Value.Length; }
        }

        public long Start { get; }

        public long End { get; }

        internal Word(string value, long start, long end)
        {
            this.Value = value;
            this.Start = start;
            this.End = end;
        }
    }
}
