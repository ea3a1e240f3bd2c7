/*
 * Holds a minimum and maximum length as longs, set together by the constructor and read-only from
 * outside.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public struct LengthConstraints
    {
        public LengthConstraints(long minLength, long maxLength) : this()
        {
            MinLength = minLength;
            MaxLength = maxLength;
        }

        public long MinLength { get; private set; }
        public long MaxLength { get; private set; }
    }
}
