/*
 * Base class wrapping one System.Random, optionally seeded for repeatable sequences, with helpers
 * for each numeric type; integer upper bounds are exclusive, as in Random.Next.
 */
using System;

namespace Alvimex.Common
{
public abstract class CRandom
{
	protected CRandom()
	{
		this.Random = new Random();
	}

	protected CRandom(int Seed)
	{
		this.Random = new Random(Seed);
	}

	private Random Random;

	public bool Bool()
	{
		return Random.Next(0, 2) == 1;
	}

	public Int16 Int16()
	{
		return (Int16) Random.Next();
	}

	public Int16 Int16(Int16 LowerBound, Int16 UpperBound)
	{
		return (Int16) Random.Next(LowerBound, UpperBound);
	}

	public Int32 Int32()
	{
		return Random.Next();
	}

	public Int32 Int32(int LowerBound, int UpperBound)
	{
		return Random.Next(LowerBound, UpperBound);
	}

	public Int64 Int64()
	{
		// The high 31 bits come from one Next shifted left by 32 and the low 32 bits from a second
		// Next, so the result is never negative.
		return (Int64) Random.Next() << 32 | (UInt32) Random.Next();
	}

	public Int64 Int64(long LowerBound, Int64 UpperBound)
	{
		// An empty or reversed range returns UpperBound; otherwise (10, 20) maps a raw value r to
		// r % 10 + 10, which lies in 10..19.
		if (LowerBound >= UpperBound)
			return UpperBound;

		return ((Int64) Random.Next() << 32 | (UInt32) Random.Next()) % (UpperBound - LowerBound) + LowerBound;
	}

	public float Single()
	{
		return (float) Random.NextDouble();
	}

	public float Single(float LowerBound, float UpperBound)
	{
		if (LowerBound >= UpperBound)
			return UpperBound;

		// Scales NextDouble, which lies in [0, 1), into the range: for (2, 5), 0.5 gives 3.5.
		return (float) Random.NextDouble() * (UpperBound - LowerBound) + LowerBound;
	}

	public double Double()
	{
		return Random.NextDouble();
	}

	public double Double(double LowerBound, double UpperBound)
	{
		if (LowerBound >= UpperBound)
			return UpperBound;

		return Random.NextDouble() * (UpperBound - LowerBound) + LowerBound;
	}

	public decimal Decimal()
	{
		return (decimal) Random.NextDouble();
	}

	public decimal Decimal(decimal LowerBound, decimal UpperBound)
	{
		if (LowerBound >= UpperBound)
			return UpperBound;

		return (decimal) Random.NextDouble() * (UpperBound - LowerBound) + LowerBound;
	}
}

}
