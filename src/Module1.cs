using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic.CompilerServices;

namespace ColumnKL
{
    /// <summary>
    /// Helpers of the main form: number checks and formatting, the dimension drawing and the
    /// banded equation solver.
    /// </summary>
    [StandardModule]
    internal sealed class Module1
    {
        /// <summary>
        /// Returns value rounded to digits decimals, as text that Conversions.ToSingle and
        /// ToDouble read back. 314.96063 with 2 digits gives "314.96".
        /// </summary>
        public static string Format0(double value, int digits)
        {
            return Conversions.ToString(Math.Round(value, digits, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// True when the text is a number greater than 0.
        /// </summary>
        public static bool ckMore0(string text)
        {
            return Versioned.IsNumeric(text) && Conversions.ToDouble(text) > 0.0;
        }

        /// <summary>
        /// True when the text is a number of 0 or more.
        /// </summary>
        public static bool ckMoreE0(string text)
        {
            return Versioned.IsNumeric(text) && Conversions.ToDouble(text) >= 0.0;
        }

        /// <summary>
        /// Draws a dimension line of length pixels centred on (x, y) at angle degrees, clockwise
        /// on the screen, so 270 runs bottom to top. Each end gets a tick across the line, and
        /// text stands beside the middle, on the left of a vertical line. k scales the ticks.
        /// </summary>
        public static void Dimen1(Graphics g, float x, float y, float length, string text, float angle, float k)
        {
            GraphicsState state = g.Save();
            Pen pen = new Pen(Color.Black);
            Font font = new Font("times new roman", 8f, FontStyle.Regular);
            g.TranslateTransform(x, y);
            g.RotateTransform(angle);
            float half = length / 2f;
            float tick = 5f * k;
            g.DrawLine(pen, -half, 0f, half, 0f);
            g.DrawLine(pen, -half - tick, tick, -half + tick, -tick);
            g.DrawLine(pen, half - tick, tick, half + tick, -tick);
            SizeF size = g.MeasureString(text, font);
            g.DrawString(text, font, new SolidBrush(Color.Black), -size.Width / 2f, -size.Height - 2f);
            g.Restore(state);
            pen.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Factorises in place, as L·D·L^T, the symmetric band matrix a of n equations. Rows are
        /// 1-based; a[i, 1] is the diagonal and a[i, j] the entry j-1 places to its right, up to
        /// j = bw. Afterwards a[i, 1] holds D and a[i, j] the multiplier of row i for row i+j-1.
        /// No square roots are taken, so a negative pivot (a load past buckling) is factorised too.
        /// </summary>
        public static void DeComp0(int n, int bw, ref double[,] a)
        {
            checked
            {
                for (int i = 1; i <= n; i++)
                {
                    for (int j = 2; j <= bw && i + j - 1 <= n; j++)
                    {
                        // Row r = i+j-1 loses c times row i, from its diagonal onward.
                        int r = i + j - 1;
                        double c = a[i, j] / a[i, 1];
                        for (int m = j; m <= bw && i + m - 1 <= n; m++)
                        {
                            a[r, m - j + 1] -= c * a[i, m];
                        }
                    }
                    for (int j = 2; j <= bw && i + j - 1 <= n; j++)
                    {
                        a[i, j] /= a[i, 1];
                    }
                }
            }
        }

        /// <summary>
        /// Solves with the band factorised by DeComp0, overwriting b[1..n] with the solution.
        /// </summary>
        public static void BackSub0(int n, int bw, double[,] a, ref double[] b)
        {
            checked
            {
                for (int i = 1; i <= n; i++)
                {
                    for (int j = 2; j <= bw && i + j - 1 <= n; j++)
                    {
                        b[i + j - 1] -= a[i, j] * b[i];
                    }
                }
                for (int i = 1; i <= n; i++)
                {
                    b[i] /= a[i, 1];
                }
                for (int i = n; i >= 1; i--)
                {
                    for (int j = 2; j <= bw && i + j - 1 <= n; j++)
                    {
                        b[i] -= a[i, j] * b[i + j - 1];
                    }
                }
            }
        }
    }
}
