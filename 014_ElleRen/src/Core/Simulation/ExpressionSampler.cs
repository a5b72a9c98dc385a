/*
 * Turns a text expression into a double. The trimmed input is first matched against the
 * normal(...) form, which is sampled through GaussianUtils.SampleNormal with optional bounds. It
 * is then matched against the "(a, b)" form, which is drawn uniformly, and otherwise it is parsed
 * as a plain number.
 */
using GarreTix.Common.Utils;
using System;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace ElleRen.Core.Simulation
{
    internal static class ExpressionSampler
    {
        /// <summary>
        /// One generator shared by every uniform draw of the range form.
        /// </summary>
        private static readonly Random Rng = new Random();

        /// Either ​“normal(μ, σ)”  or  ​“normal(μ, σ, lower, upper)
        private static readonly Regex NormalRx = new(
            @"^\s*normal\s*\(\s*
                    (?<mu>[-+]?\d*\.?\d+)\s*,\s*
                    (?<sigma>[-+]?\d*\.?\d+)
                    (?:\s*,\s*
                        (?<lower>[-+]?\d*\.?\d+)\s*,\s*
                        (?<upper>[-+]?\d*\.?\d+)
                    )?\s*\)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// ​“(a, b)” means Uniform(a, b)
        private static readonly Regex RangeRx = new(
            @"^\s*\(\s*(?<a>[-+]?\d*\.?\d+)\s*,\s*(?<b>[-+]?\d*\.?\d+)\s*\)\s*$",
            RegexOptions.Compiled);

        /// <summary>
        /// Throws for null or whitespace input. For "(2, 5)" with NextDouble returning 0.5, the
        /// result is 2 + 0.5 × 3 = 3.5.
        /// </summary>
        public static double Evaluate(string raw)
        {
            if (string.IsNullOrWhiteSpace(raw))
                throw new ArgumentException("Empty expression.", nameof(raw));

            raw = raw.Trim();

            // ───── normal() variant ────────────────────────────────────────────
            var m = NormalRx.Match(raw);
            if (m.Success)
            {
                double mu = Parse(m.Groups["mu"].Value);
                double sigma = Parse(m.Groups["sigma"].Value);

                // The two bound groups sit inside one optional group, so either both match or
                // neither does.
                string? lower = m.Groups["lower"].Success ? m.Groups["lower"].Value : null;
                string? upper = m.Groups["upper"].Success ? m.Groups["upper"].Value : null;

                // Absent bounds become infinities, so the sample is unbounded on that side.
                double lo = lower == null ? double.NegativeInfinity : Parse(lower);
                double hi = upper == null ? double.PositiveInfinity : Parse(upper);

                return GaussianUtils.SampleNormal(mu, sigma, lower: lo, upper: hi);
            }

            // ───── range variant ───────────────────────────────────────────────
            m = RangeRx.Match(raw);
            if (m.Success)
            {
                double a = Parse(m.Groups["a"].Value);
                double b = Parse(m.Groups["b"].Value);
                // Equal or reversed bounds, such as "(5, 2)", are rejected before any sampling.
                if (b <= a) throw new ArgumentException($"Upper bound {b} ≤ lower bound {a}.");
                return a + Rng.NextDouble() * (b - a);                       // Uniform
            }

            // ───── pure number ─────────────────────────────────────────────────
            return Parse(raw);                                               // returns the value itself
        }

        /// <summary>
        /// Reads numbers with the invariant culture, so '.' is always the decimal separator, and
        /// accepts exponents and thousands separators.
        /// </summary>
        private static double Parse(string s) =>
            double.TryParse(s, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out var v)
                ? v
                : 0;
    }
}
