// Stand-in for the outside library Classless.Hasher, written from the project's callers (004's
// Communication/ frames): a table-free CRC as a HashAlgorithm, so it works with ComputeHash and
// CryptoStream. Hash holds the CRC high octet first (the callers reverse it for the wire).
using System;
using System.Security.Cryptography;

namespace Classless.Hasher
{
    public enum CrcStandard
    {
        /// <summary>CRC-16 KERMIT: polynomial 0x1021, initial 0, reflected, no final XOR.</summary>
        KERMIT
    }

    public class CrcParameters
    {
        public CrcParameters(int order, long polynomial, long initial, long finalXOR, bool reflectInput)
        {
            Order = order;
            Polynomial = polynomial;
            Initial = initial;
            FinalXOR = finalXOR;
            ReflectInput = reflectInput;
        }

        public int Order { get; }
        public long Polynomial { get; }
        public long Initial { get; }
        public long FinalXOR { get; }
        /// <summary>Reflects the input octets and the result (the LSB-first form).</summary>
        public bool ReflectInput { get; }

        public static CrcParameters GetParameters(CrcStandard standard)
        {
            switch (standard)
            {
                case CrcStandard.KERMIT:
                    return new CrcParameters(16, 0x1021L, 0x0000L, 0x0000L, true);
                default:
                    throw new ArgumentOutOfRangeException(nameof(standard));
            }
        }
    }

    public class Crc : HashAlgorithm
    {
        private readonly CrcParameters parameters;
        private readonly ulong mask;
        private ulong crc;

        public Crc(CrcParameters parameters)
        {
            this.parameters = parameters;
            mask = parameters.Order == 64 ? ulong.MaxValue : (1UL << parameters.Order) - 1;
            HashSizeValue = parameters.Order;
            Initialize();
        }

        public override void Initialize()
        {
            crc = (ulong)parameters.Initial & mask;
            if (parameters.ReflectInput)
            {
                crc = Reflect(crc, parameters.Order);
            }
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            ulong poly = (ulong)parameters.Polynomial & mask;
            ulong reflectedPoly = Reflect(poly, parameters.Order);
            ulong topBit = 1UL << (parameters.Order - 1);
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                if (parameters.ReflectInput)
                {
                    crc ^= array[i];
                    for (int bit = 0; bit < 8; bit++)
                    {
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ reflectedPoly : crc >> 1;
                    }
                }
                else
                {
                    crc ^= (ulong)array[i] << (parameters.Order - 8);
                    for (int bit = 0; bit < 8; bit++)
                    {
                        crc = ((crc & topBit) != 0 ? (crc << 1) ^ poly : crc << 1) & mask;
                    }
                }
            }
        }

        protected override byte[] HashFinal()
        {
            ulong value = (crc ^ (ulong)parameters.FinalXOR) & mask;
            byte[] hash = new byte[(parameters.Order + 7) / 8];
            for (int i = 0; i < hash.Length; i++)
            {
                hash[hash.Length - 1 - i] = (byte)(value >> (8 * i));
            }
            return hash;
        }

        private static ulong Reflect(ulong value, int bits)
        {
            ulong result = 0;
            for (int i = 0; i < bits; i++, value >>= 1)
            {
                result = (result << 1) | (value & 1);
            }
            return result;
        }
    }
}
