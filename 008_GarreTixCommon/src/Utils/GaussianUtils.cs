using System;

namespace GarreTix.Common.Utils;

public static class GaussianUtils
{
    private static readonly Random Rng = new Random();

    /// <summary>
    /// Draws from a normal distribution and rejects samples outside [lower, upper].
    /// </summary>
    public static double SampleNormal(
        double mu, //The mean (μ) of the normal distribution
        double sigma, // Die Standardabweichung (σ) der Normalverteilung
        double lower = double.NegativeInfinity, //Optional, lower limit to which the result should be confined
        double upper = double.PositiveInfinity //Optional, upper limit to which the result should be confined
        )
    {

        if (sigma <= 0)
            throw new ArgumentOutOfRangeException(nameof(sigma), "σ must be > 0");

        double z;
        double x;
        do
        {
            // Using 1 - NextDouble keeps u1 in (0, 1], so Log(u1) never sees zero.
            double u1 = 1.0 - Rng.NextDouble();
            double u2 = 1.0 - Rng.NextDouble();


            // Box–Muller
            z = Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
            // x = μ + z·σ
            x = mu + z * sigma;
        }
        while (x < lower || x > upper);

        return x;
    }
}
