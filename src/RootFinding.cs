namespace EmuPSS
{
    /// <summary>
    /// Root finding for functions of one variable
    /// </summary>
    public static class RootFinding
    {
        /// <summary>
        /// Finds x between left and right where f(x) equals target, by halving the interval until it is no wider than tolerance.
        /// </summary>
        public static double BisectionMethod(FunctionOfOneVariable f, double left, double right, double tolerance, double target)
        {
            bool leftBelow = f(left) < target;
            while (right - left > tolerance)
            {
                double middle = (left + right) / 2.0;
                double value = f(middle);
                if (value == target)
                {
                    return middle;
                }
                if ((value < target) == leftBelow)
                {
                    left = middle;
                }
                else
                {
                    right = middle;
                }
            }
            return (left + right) / 2.0;
        }
    }
}
