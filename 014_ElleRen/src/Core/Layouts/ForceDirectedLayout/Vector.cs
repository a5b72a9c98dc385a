/*
 * A 2D vector kept in polar form, with the magnitude and the direction in degrees. Addition
 * converts both operands to Cartesian, sums them and converts back, scaling keeps the direction,
 * and ToPoint returns integer Cartesian coordinates. The constructor normalises every result.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.Layouts.ForceDirectedLayout;

public struct Vector
{
    double magnitude;
    public double Magnitude
    {
        get
        {
            return magnitude;
        }
        set
        {
            magnitude = value;
        }
    }

    double direction;
    public double Direction
    {
        get
        {
            return direction;
        }
        set
        {
            direction = value;
        }
    }

    public Vector(double magnitude, double direction)
    {
        this.magnitude = magnitude;
        this.direction = direction;
        FixMagnitudeAndDirection();
    }

    /// <summary>
    /// Привести в порядок magnitude (не отрицательный) и direction
    /// </summary>
    void FixMagnitudeAndDirection()
    {
        // A negative magnitude is flipped and the direction turned by 180, so (-5, 30) becomes (5,
        // 210).
        if (magnitude < 0)
        {
            magnitude = -magnitude;
            direction = (180 + direction) % 360;
        }
        // Only one 360 is added, so -90 becomes 270. Directions of 360 or more are left as given.
        if (direction < 0)
        {
            direction = 360 + direction;
        }
    }

    /// <summary>
    /// The arguments of Cos and Sin are converted from degrees to radians.
    /// </summary>
    public static Vector operator +(Vector a, Vector b)
    {
        double x = a.Magnitude * Math.Cos((Math.PI / 180) * a.Direction);
        double y = a.Magnitude * Math.Sin((Math.PI / 180) * a.Direction);

        double x2 = b.Magnitude * Math.Cos((Math.PI / 180) * b.Direction);
        double y2 = b.Magnitude * Math.Sin((Math.PI / 180) * b.Direction);

        x += x2;
        y += y2;

        double magnitude = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
        double direction;

        if (magnitude == 0)
        {
            direction = 0;
        }
        else
        {
            // Atan takes the smaller-over-larger ratio, so the divisor is never the near-zero
            // component. The result lies between -90 and 90, or between 0 and 180 from the else
            // branch, before the quadrant correction.
            if (Math.Abs(x) > Math.Abs(y))
            {
                direction = 180 / Math.PI * Math.Atan(y / x);
            }
            else
            {
                direction = 90 - 180 / Math.PI * Math.Atan(x / y);
            }
        }

        // This moves the angle into the right quadrant. For x = -1 and y = -1, the else branch
        // gives 45 and this adds 180 to reach 225.
        if (x < 0 && (y < 0 || direction < 0))
        {
            direction += 180;
        }
        else if (y < 0 && direction >= 0)
        {
            direction += 180;
        }

        return new Vector(magnitude, direction);
    }

    /// <summary>
    /// A negative multiplier gives a negative magnitude, which the constructor turns into a
    /// reversed direction, so (3, 45) * -2 becomes (6, 225).
    /// </summary>
    public static Vector operator *(Vector vector, double multiplier)
    {
        return new Vector(vector.Magnitude * multiplier, vector.Direction);
    }


    public Point ToPoint()
    {
        double x = magnitude * Math.Cos((Math.PI / 180) * direction);
        double y = magnitude * Math.Sin((Math.PI / 180) * direction);

        // The int casts truncate toward zero, so (1.9, -1.9) becomes (1, -1).
        return new Point((int)x, (int)y);
    }
}
