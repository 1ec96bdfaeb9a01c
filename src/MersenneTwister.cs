/*
 * Produces pseudo-random numbers with the Mersenne Twister while standing in for System.Random, so
 * callers keep its Next, NextDouble and NextBytes overloads. Each constructor fills the 624-word
 * table mt from a seed or key and leaves mtIndex at N, so the first draw regenerates the whole
 * table. GenerateUInt is where every draw starts: it refills the table once mtIndex reaches N,
 * then tempers one word. Every floating-point method and Next overload builds on
 * NextDouble(offset, scale), which joins two draws into one 53-bit integer.
 */
using System;

public class MersenneTwister : System.Random {
    private const int N = 624;
    private const int M = 397;
    private const uint MATRIX_A = 2567483615u;
    private const uint UPPER_MASK = 2147483648u;
    private const uint LOWER_MASK = 2147483647u;
    private const uint TEMPERING_MASK_B = 2636928640u;
    private const uint TEMPERING_MASK_C = 4022730752u;
    /// <summary>
    /// The plus-one scales divide by 2^53, so 0..2^53-1 maps into [0, 1); the plain ones divide by
    /// 2^53-1, so the largest value maps to exactly 1.
    /// </summary>
    private const double MAX_53BIT = 9007199254740991d;
    private const double INV_MAX_53BIT = 1.1102230246251568e-16;
    private const double MAX_53BIT_PLUS_ONE = 9007199254740992d;
    private const double INV_MAX_53BIT_PLUS_ONE = 1.1102230246251565e-16;
    // Just under 2^-53: the largest draw plus 0.5 rounds to 2^53, and this still maps it below 1.
    private const double INV_MAX_53BIT_PLUS_ONE_OPEN = 1.1102230246251564e-16;
    private readonly uint[] mt = new uint[N];
    private short mtIndex;
    /// <summary>
    /// Indexed by the low bit of y, this adds MATRIX_A only for odd y, with no branch.
    /// </summary>
    private static readonly uint[] mag01 = new uint[2] { 0, MATRIX_A };

    public float NextSingle() {
        return (float)NextDouble();
    }

    void init_by_array(uint[] init_key) {
        // Both passes then start from this fixed seed's table. An empty key has no element to
        // read, so the first pass throws.
        init_genrand(19650218u);
        int i = 1, j = 0;
        // There are at least N passes, so every key word is mixed in even when the key is longer
        // than the table.
        int k = (N > init_key.Length ? N : init_key.Length);
        for (; k > 0; k--) {
            mt[i] = (uint)(((mt[i]
              ^ ((mt[i - 1]
              ^ (mt[i - 1] >> 30))
              * 1664525u))
              + init_key[j]) + j);
            mt[i] &= UInt32.MaxValue;
            i++;
            j++;
            // Index 0 is skipped when i wraps; it is given the last word and i restarts at 1.
            if (i >= N) {
                mt[0] = mt[N - 1];
                i = 1;
            }

            if (j >= init_key.Length)
                j = 0;
        }
        for (k = N - 1; k > 0; k--) {
            mt[i] = (uint)(((mt[i]
              ^ ((mt[i - 1]
              ^ (mt[i - 1] >> 30)) * 1566083941u)) - (uint)i));
            mt[i] &= UInt32.MaxValue;
            i++;
            if (i >= N) {
                mt[0] = mt[N - 1];
                i = 1;
            }
        }
        // Setting only the top bit here keeps the table from being all zero.
        mt[0] = UPPER_MASK;
    }

    public virtual uint GenerateUInt32() {
        return GenerateUInt();
    }

    public virtual uint GenerateUInt32(uint max) {
        // Dividing by 4294967295/max maps the largest draw to max itself, so the result lies in
        // 0..max. For max 0 the divisor is infinite and the result is 0.
        return (uint)(GenerateUInt() / (4294967295d / max));
    }

    public virtual uint GenerateUInt32(uint min, uint max) {
        if (min >= max) {
            throw new System.ArgumentOutOfRangeException();
        }
        // As above, the result spans min..max, both ends included.
        return (uint)(GenerateUInt() / (4294967295d / (max - min)) + min);
    }

    public override int Next(int max) {
        if (max <= 1) {
            if (max < 0)
                throw new System.ArgumentOutOfRangeException();
            return 0;
        }
        // NextDouble is below 1, so this gives 0..max-1. Max 0 or 1 returns 0 without drawing.
        return (int)(NextDouble() * max);
    }

    protected uint GenerateUInt() {
        uint y;

        if (mtIndex >= N) {
            short i = 0;

            // The twist runs in three stretches because i+M passes the end: the first stretch
            // reads ahead, the second wraps by M-N, and the last word pairs with mt[0].
            for (; i < N - M; i++) {
                // y takes the top bit of one word and the low 31 bits of the next.
                y = mt[i] & UPPER_MASK | mt[i + 1] & LOWER_MASK;
                mt[i] = mt[i + M] ^ (y >> 1) ^ mag01[y & 0x1];
            }

            for (; i < N - 1; i++) {
                y = (mt[i] & UPPER_MASK) | (mt[i + 1] & LOWER_MASK);
                mt[i] = mt[i + (M - N)] ^ (y >> 1) ^ mag01[y & 0x1];
            }

            y = (mt[N - 1] & UPPER_MASK) | (mt[0] & LOWER_MASK);
            mt[N - 1] = mt[M - 1] ^ (y >> 1) ^ mag01[y & 0x1];
            mtIndex = 0;
        }

        // Tempering shifts by 11, 7, 15 and 18, masking the middle two.
        y = mt[mtIndex++];
        y ^= shr_eleven(y);
        y ^= (shl_seven(y) & TEMPERING_MASK_B);
        y ^= (shl_fifteen(y) & TEMPERING_MASK_C);
        y ^= shr_eighteen(y);

        return y;
    }

    void init_genrand(uint s) {
        mt[0] = s & uint.MaxValue;
        mtIndex = 1;
        while (mtIndex < N) {
            mt[mtIndex] = (uint)(1812433253u * (mt[mtIndex - 1] ^ (mt[mtIndex - 1] >> 30)) + mtIndex);
            mt[mtIndex] &= uint.MaxValue;
            mtIndex++;
        }
    }

    public override int Next() {
        return Next(int.MaxValue);
    }

    public override int Next(int min, int max) {
        if (max < min) {
            throw new System.ArgumentOutOfRangeException();
        }

        if (max == min) {
            return min;
        }
        return Next(max - min) + min;
    }

    public override void NextBytes(byte[] buffer) {
        if (buffer == null) {
            throw new System.ArgumentNullException();
        }
        for (int i = buffer.Length, j = 0; j < i; j++)
            buffer[j] = (byte)Next(256);
    }

    public MersenneTwister(int initialSeed) {
        // A negative seed keeps its bit pattern as a uint.
        init_genrand((uint)initialSeed);
    }

    public MersenneTwister(int[] initKey) {
        if (initKey == null) {
            throw new System.ArgumentNullException("initKey");
        }
        uint[] key = new uint[initKey.Length];
        for (int i = 0; i < initKey.Length; i++) {
            key[i] = (uint)initKey[i];
        }
        init_by_array(key);
    }

    public MersenneTwister() : this(new System.Random().Next()) { }

    public override double NextDouble() {
        return NextDouble(0d, INV_MAX_53BIT_PLUS_ONE);
    }

    private double NextDouble(double offset, double scale) {
        // a keeps 27 bits and ab keeps 26; a times 2^26 plus ab gives 0..2^53-1.
        ulong a = (ulong)GenerateUInt() >> 5;
        ulong ab = (ulong)GenerateUInt() >> 6;
        return (a * 6.7108864e7 + ab + offset) * scale;
    }

    public double NextDouble(bool includeOne) {
        return includeOne ? NextDouble(0d, INV_MAX_53BIT) : NextDouble();
    }

    /// <summary>
    /// The 0.5 offset keeps results strictly inside (0, 1). The least is about 0.5/2^53.
    /// </summary>
    public double NextDoubleUnit() {
        return NextDouble(0.5, INV_MAX_53BIT_PLUS_ONE_OPEN);
    }

    public float NextSingle(bool includeOne) {
        return (float)NextDouble(includeOne);
    }

    public float NextSingleUnit() {
        return (float)NextDoubleUnit();
    }

    static uint shl_seven(uint x) {
        return x << 7;
    }

    static uint shr_eleven(uint x) {
        return x >> 11;
    }

    static uint shl_fifteen(uint x) {
        return x << 15;
    }

    static uint shr_eighteen(uint x) {
        return x >> 18;
    }
}
