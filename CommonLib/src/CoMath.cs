using System;

namespace CommonLib
{
    public static class CoMath
    {
        /// <summary>
        /// SI prefix of a report column. Each value is the power of ten of the prefix, so Base (0)
        /// leaves a value as measured.
        /// </summary>
        public enum eSiUnit
        {
            Pico = -12,
            Nano = -9,
            Micro = -6,
            Milli = -3,
            Base = 0,
            Kilo = 3,
            Mega = 6,
        }

        /// <summary>
        /// Converts a value in the base unit to the given prefix: 0.0125 A in Milli gives 12.5 (mA).
        /// NaN stays NaN.
        /// </summary>
        public static double UnitConv(double value, eSiUnit unit)
        {
            int exp = (int)unit;
            return exp >= 0 ? value / Math.Pow(10, exp) : value * Math.Pow(10, -exp);
        }

        /// <summary>
        /// Axis range of the finite values widened by margin times their span on each side. Constant
        /// data gets a span of its magnitude (or 1 for zero), and no finite data gives 0 to 1, so
        /// min is always below max.
        /// </summary>
        public static void GetRange(double[] data, double margin, out double min, out double max)
        {
            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (double d in data)
            {
                if (double.IsNaN(d) || double.IsInfinity(d))
                    continue;
                min = Math.Min(min, d);
                max = Math.Max(max, d);
            }

            if (min > max)
            {
                min = 0;
                max = 1;
                return;
            }

            double span = max - min;
            if (span == 0)
            {
                span = min == 0 ? 1 : Math.Abs(min);
                min -= span / 2;
                max += span / 2;
            }
            min -= span * margin;
            max += span * margin;
        }

        /// <summary>
        /// Centred moving average over "factor" points. Near the ends the window shrinks to stay
        /// centred, so the result is as long as the input; a factor of 1 or less copies it.
        /// </summary>
        public static double[] Smooth(double[] data, int factor)
        {
            double[] result = new double[data.Length];
            int half = Math.Max(0, (factor - 1) / 2);
            int extra = factor > 1 && factor % 2 == 0 ? 1 : 0;

            for (int i = 0; i < data.Length; i++)
            {
                int reach = Math.Min(half, Math.Min(i, data.Length - 1 - i));
                int hi = Math.Min(data.Length - 1, i + reach + (reach == half ? extra : 0));
                double sum = 0;
                for (int k = i - reach; k <= hi; k++)
                    sum += data[k];
                result[i] = sum / (hi - i + reach + 1);
            }

            return result;
        }

        /// <summary>
        /// Smooth applied three times, which weights the window towards its centre. Same length as
        /// the input.
        /// </summary>
        public static double[] Smooth3(double[] data, int factor)
        {
            return Smooth(Smooth(Smooth(data, factor), factor), factor);
        }
    }
}
